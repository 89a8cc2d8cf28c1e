/*
 * Drives the main menu: it reads saved progress from PlayerPrefs, shows the chosen plane and
 * paint, and lets the player cycle owned planes, buy planes and paints, and earn cash from a
 * rewarded video. PlayerPrefs is the store the menu methods share, through keys such as
 * PlayerCash, PlayerPlane, playerPlanePant, PlanePurchaseStatusN and PaintLockStatus plus letter
 * and digit; the cash and currentPlane fields mirror it. Purchase paths save those keys first and
 * then call LoadValues to copy them back into the fields and labels. Start must run before any
 * button handler, because it loads the values and finds or creates the persistent Ads object.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuManager : MonoBehaviour 
{
	/// <summary>
	/// Level objects that disableAllLevels hides together.
	/// </summary>
	public GameObject[] levelsList;
	/// <summary>
	/// Plane models indexed by plane number 0–2; the switching handlers deactivate all of them
	/// before activating one, and a plane's GameObject name is what the name labels display.
	/// </summary>
	public GameObject[] planesMainMenu;
	/// <summary>
	/// levelTexts and xpTexts are filled in the same loop, bounded by levelTexts.Length, so xpTexts
	/// needs at least as many entries.
	/// </summary>
	public Text[] levelTexts;
	public Text[] cashTexts;
	public Text[] xpTexts;
	public Text[] playerPlaneName;
	/// <summary>
	/// Paint textures indexed by the saved paint number 0–8: 0–2 go on plane material 0, 3–5 on
	/// material 1, and 6–8 on material 2.
	/// </summary>
	public Texture[] planePaintTextures;
	/// <summary>
	/// One material per plane (0–2); a paint is applied by replacing its mainTexture.
	/// </summary>
	public Material[] PlanesMaterials;
	/// <summary>
	/// Shop button labels: entry 0 is shown for an unpurchased plane and entry 1 for an owned one.
	/// </summary>
	public string[] buySelect;
	public Text buySelectImage;
	/// <summary>
	/// Message label; the popup is shown by activating its grandparent object.
	/// </summary>
	public Text popupText;
	/// <summary>
	/// Prefab instantiated as the persistent "Ads" object when none exists yet.
	/// </summary>
	public GameObject AdsObject;
	public GameObject[] paintsCollection;
	/// <summary>
	/// Six paid-paint tags at index 2×letter + (digit − 2) with A/B/C = 0/1/2, so A2→0, B3→3, C2→4;
	/// the first child of each tag is hidden once that paint is owned.
	/// </summary>
	public GameObject[] paintPriceTags;
	public Image[] shopPlaneSpecefications;
	public Image[] hangerPlaneSpecefications;
	public Image soundImage;
	public Sprite[] soundSprites;
	public soundManager _soundManager;
	public AudioSource musicAudioSource;
	/// <summary>
	/// Shop lock overlays for planes 1 and 2, at indices 0 and 1.
	/// </summary>
	public GameObject[] planeShopLockImages;
	public GameObject loadingScreen;

	/// <summary>
	/// Plane in use, kept equal to the PlayerPlane key; it differs from shopSelectedPlane while the
	/// player browses the shop.
	/// </summary>
	int currentPlane;
	/// <summary>
	/// In-memory copy of PlayerCash; every change to this field is saved to the key straight away.
	/// </summary>
	int cash;
	int xp;
	Ads _ads;
	/// <summary>
	/// Plane previewed by shopPlaneChoose and acted on by buySelectShop; it starts at 0.
	/// </summary>
	int shopSelectedPlane ;
	void Start () 
	{
		LoadValues ();
		print("Current Plane " +currentPlane +" Start()");
		// Naming the instance "Ads" lets GameObject.Find locate it when the menu scene loads
		// again, and DontDestroyOnLoad keeps it across scene loads, so repeated visits reuse one
		// instance.
		if(!GameObject.Find("Ads")){
			GameObject adsObject = Instantiate(AdsObject);
			adsObject.name = "Ads";
			DontDestroyOnLoad(adsObject);
			_ads = adsObject.GetComponent<Ads>();
		}else {
			_ads = GameObject.Find("Ads").GetComponent<Ads>();
		}
	}
	/// <summary>
	/// Plays the Unity Ads "rewardedVideo" placement with HandleShowResult as its callback; if the
	/// placement is not ready, the popup says so and no reward is given.
	/// </summary>
	public void showRewardVideo(){
		if (Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = HandleShowResult };

			Advertisement.Show("rewardedVideo", options);

		}else {
			popupText.text = "Can not offer reward, video not available.";
			popupText.transform.parent.parent.gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Calls _ads.showAdInit on every third call, counted in the saved initAdcounter key so the
	/// count carries over between sessions. Trace: stored 0 shows an ad and saves 1; stored 1 and 2
	/// only save 2 and 3; stored 3 shows an ad again.
	/// </summary>
	public void showAdMenu(){
		int initAdCounter = PlayerPrefs.GetInt("initAdcounter",0);
		if(initAdCounter % 3 == 0){
			_ads.showAdInit();
			initAdCounter++;
			PlayerPrefs.SetInt("initAdcounter",initAdCounter);
		}else {
			initAdCounter++;
			PlayerPrefs.SetInt("initAdcounter",initAdCounter);
		}
	}
	/// <summary>
	/// Only Finished grants the 1500 reward, which is saved at once and written to every cash
	/// label; Skipped and Failed only explain in the popup why nothing was given.
	/// </summary>
	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			popupText.text = "Congralutions you have been rewarded 1500";
			cash += 1500;
			PlayerPrefs.SetInt("PlayerCash",cash);
			for(int a=0;a<cashTexts.Length;a++)
			{
				cashTexts[a].text = cash.ToString();
			}
			popupText.transform.parent.parent.gameObject.SetActive(true);
			break;
		case ShowResult.Skipped:
			popupText.text = "Can not offer reward, the ad was skipped before reaching the end.";
			popupText.transform.parent.parent.gameObject.SetActive(true);
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			popupText.text = "Can not offer reward, the video failed to load.";
			popupText.transform.parent.parent.gameObject.SetActive(true);
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}
	/// <summary>
	/// Writes cash plus 5000 straight to PlayerCash, then LoadValues reads it back into the field
	/// and the labels.
	/// </summary>
	public void GiveMeCash(){
		PlayerPrefs.SetInt("PlayerCash",cash+5000);
		LoadValues ();
	}
	 /// <summary>
	 /// Copies saved state into the fields and UI. It only hides locks and activates the saved
	 /// plane and never deactivates anything, so callers that switch planes hide the others
	 /// themselves.
	 /// </summary>
	 void LoadValues()
	{
		// Purchase keys 1 and 2 map to lock images 0 and 1.
		if(PlayerPrefs.GetInt("PlanePurchaseStatus1",0)==1){
			planeShopLockImages[0].SetActive(false);
		}
		if(PlayerPrefs.GetInt("PlanePurchaseStatus2",0)==1) {
			planeShopLockImages[1].SetActive(false);
		}
		// Marks plane 0 as owned on every load, so the shop and the browsing code treat it as
		// purchased.
		PlayerPrefs.SetInt("PlanePurchaseStatus0",1);
		// On first run, seeds 1500 starting cash.
		if(!PlayerPrefs.HasKey("PlayerCash")){
			PlayerPrefs.SetInt("PlayerCash",1500);
		}
		cash = PlayerPrefs.GetInt("PlayerCash",1500);
		xp = PlayerPrefs.GetInt("PlayerXP",0);
		// Level counts whole hundreds of XP: 250 XP shows "Lv: 2".
		int playerLevel = xp/100;
		for (int a = 0; a < levelTexts.Length; a++) {
			levelTexts[a].text =  "Lv: "+ playerLevel.ToString();
			xpTexts [a].text = "XP:" + xp.ToString ();
		}
		for(int a=0;a<cashTexts.Length;a++)
		{
			cashTexts[a].text = cash.ToString();
		}

		// paintNumber 2 and 3 are the paid paints; the tag index is paintNumber−2 for A (0, 1),
		// paintNumber for B (2, 3) and paintNumber+2 for C (4, 5).
		for(int paintNumber=2;paintNumber<4;paintNumber++)
		{
			if(PlayerPrefs.GetInt("PaintLockStatusA"+paintNumber.ToString(),0)==1){
				paintPriceTags[paintNumber-2].transform.GetChild(0).gameObject.SetActive(false);
			}
			if (PlayerPrefs.GetInt ("PaintLockStatusB" + paintNumber.ToString (), 0) == 1) {
				paintPriceTags [paintNumber].transform.GetChild (0).gameObject.SetActive (false);
			}
			if (PlayerPrefs.GetInt ("PaintLockStatusC" + paintNumber.ToString (), 0) == 1) {
				paintPriceTags [paintNumber+2].transform.GetChild (0).gameObject.SetActive (false);
			}
		}

		// The saved PlayerPlane must be a valid index into planesMainMenu.
		currentPlane =  PlayerPrefs.GetInt("PlayerPlane",0);
		planesMainMenu[currentPlane].SetActive(true);
		int playerPlanePaint = PlayerPrefs.GetInt("playerPlanePant",0);
		setPlayerPlaneName (currentPlane);
		// The paint number picks the material: 0–2 plane 0, 3–5 plane 1, 6–8 plane 2; for example,
		// 4 puts texture 4 on material 1.
		if(playerPlanePaint>2 && playerPlanePaint <6)
		{
			PlanesMaterials[1].mainTexture = planePaintTextures[playerPlanePaint];
		}else if(playerPlanePaint >5)
		{
			PlanesMaterials[2].mainTexture = planePaintTextures[playerPlanePaint];
		}else if(playerPlanePaint < 3)
		{
			PlanesMaterials[0].mainTexture = planePaintTextures[playerPlanePaint];
		}
	}
	/// <summary>
	/// Writes the plane GameObject's name to every plane-name label.
	/// </summary>
	public void setPlayerPlaneName(int playerPlaneIndex){
		for (int a = 0; a < playerPlaneName.Length; a++) {
			playerPlaneName [a].text = planesMainMenu [playerPlaneIndex].name;
		}
	}
	void Update () {
	}
	/// <summary>
	/// Hides every paint panel and then shows the one for currentPlane, so paintsCollection is
	/// indexed by plane number.
	/// </summary>
	public void showPaintShop() {
		for (int planeCount = 0; planeCount < paintsCollection.Length; planeCount++) {
			paintsCollection [planeCount].SetActive (false);
		}
		paintsCollection [currentPlane].SetActive (true);
	}
	public void showLoadingScreen()
	{
		loadingScreen.SetActive(true);
	}
	public void disableAllLevels()
	{
		for(int i=0;i<levelsList.Length;i++)
		{
			levelsList[i].SetActive(false);
		}
	}
	/// <summary>
	/// Any argument other than "next" steps backward. A move skips planes whose PlanePurchaseStatus
	/// is not 1 and stops at either end: next from 0 goes to 1 if owned, otherwise to 2 if owned;
	/// back from 2 goes to 1 if owned, otherwise to 0. Each move hides all planes, shows the new
	/// one, saves PlayerPlane and updates the name labels.
	/// </summary>
	public void changePlane(string type)
	{
		if(type == "next")
		{
			if(currentPlane == 0)
			{
				if(PlayerPrefs.GetInt("PlanePurchaseStatus1",0)==1)
				{
					for(int planeCount=0; planeCount <planesMainMenu.Length; planeCount++)
					{
						planesMainMenu[planeCount].SetActive(false);
					}
					 planesMainMenu[1].SetActive(true);
					currentPlane=1;
					PlayerPrefs.SetInt("PlayerPlane",currentPlane);
					setPlayerPlaneName (currentPlane);
				}else if(PlayerPrefs.GetInt("PlanePurchaseStatus2",0)==1)
				{
					for(int planeCount=0; planeCount <planesMainMenu.Length; planeCount++)
					{
						planesMainMenu[planeCount].SetActive(false);
					}
					planesMainMenu[2].SetActive(true);
					currentPlane=2;
					PlayerPrefs.SetInt("PlayerPlane",currentPlane);
					setPlayerPlaneName (currentPlane);
				}
			}else if (currentPlane == 1 && PlayerPrefs.GetInt("PlanePurchaseStatus2",0)==1)
			{
				for(int planeCount=0; planeCount <planesMainMenu.Length; planeCount++)
				{
					planesMainMenu[planeCount].SetActive(false);
				}
				planesMainMenu[2].SetActive(true);
				currentPlane=2;
				PlayerPrefs.SetInt("PlayerPlane",currentPlane);
				setPlayerPlaneName (currentPlane);
			}
		}else {
			// Back from plane 0 does nothing; moving to plane 0 needs no ownership check because
			// LoadValues always marks it owned.
			if(currentPlane == 2)
			{
				print ("currentPlane on back: " + currentPlane.ToString());
				if( PlayerPrefs.GetInt("PlanePurchaseStatus1",0)==1)
				{
					for(int planeCount=0; planeCount <planesMainMenu.Length; planeCount++)
					{
						planesMainMenu[planeCount].SetActive(false);
					}
					planesMainMenu[1].SetActive(true);
					currentPlane=1;
					PlayerPrefs.SetInt("PlayerPlane",currentPlane);
					setPlayerPlaneName (currentPlane);
				}else{
					print(currentPlane);
 					for(int planeCount=0; planeCount <planesMainMenu.Length; planeCount++)
					{
						planesMainMenu[planeCount].SetActive(false);
					}
					 planesMainMenu[0].SetActive(true);
					currentPlane=0;
					PlayerPrefs.SetInt("PlayerPlane",currentPlane);
					setPlayerPlaneName (currentPlane);
				}
			}else if(currentPlane == 1)
			{
				print(currentPlane);
				for(int planeCount=0; planeCount <planesMainMenu.Length; planeCount++)
				{
					planesMainMenu[planeCount].SetActive(false);
				}
				 planesMainMenu[0].SetActive(true);
				currentPlane=0;
				PlayerPrefs.SetInt("PlayerPlane",currentPlane);
				setPlayerPlaneName (currentPlane);
			}
		}
		

	}
	public void hangerChoosePlane()
	{
		PlayerPrefs.GetInt ("PlayerPlane",currentPlane);
	}

	/// <summary>
	/// The argument is read with Contains: a letter A/B/C picks plane material 0/1/2 and a digit
	/// 1/2/3 picks the paint, so the paint number is 3×letter + digit − 1 (for example, "B3" gives
	/// 5). Paint 1 is free; paint 2 costs 3000 and paint 3 costs 5000, and a paint is bought only
	/// when cash is above its price, so exactly 3000 cannot buy paint 2. Too little cash does
	/// nothing and shows no message. Once bought, the PaintLockStatus key makes later selections
	/// free.
	/// </summary>
	public void buyColorSelect(string planePaintIndex)
	{
		// Letters are tested before digits, and "1" before "2" before "3", so the first match
		// decides.
		if(planePaintIndex.Contains("A"))
		{
			if(planePaintIndex.Contains("1"))
			{
				PlanesMaterials[0].mainTexture = planePaintTextures[0];
				PlayerPrefs.SetInt("playerPlanePant",0);
			}
			else if(planePaintIndex.Contains("2"))
			{
				if(PlayerPrefs.GetInt("PaintLockStatusA2",0)==0)
				{
					if(cash>3000)
					{
						cash -= 3000;
						PlayerPrefs.SetInt("PlayerCash",cash);
						PlayerPrefs.SetInt("PaintLockStatusA2",1);
						PlayerPrefs.SetInt("playerPlanePant",1);
						PlanesMaterials[0].mainTexture = planePaintTextures[1];
						paintPriceTags[0].transform.GetChild(0).gameObject.SetActive(false);
						print(cash);
						// LoadValues rereads PlayerCash and the lock keys to refresh the cash
						// labels and price tags.
						LoadValues();
					}
				}else {
					PlayerPrefs.SetInt("playerPlanePant",1);
					PlanesMaterials[0].mainTexture = planePaintTextures[1];
				}
			}
			else if(planePaintIndex.Contains("3"))
			{
				if(PlayerPrefs.GetInt("PaintLockStatusA3",0)==0)
				{
					if(cash>5000)
					{
						cash -= 5000;
						PlayerPrefs.SetInt("PlayerCash",cash);
						PlayerPrefs.SetInt("PaintLockStatusA3",1);
						PlayerPrefs.SetInt("playerPlanePant",2);
						PlanesMaterials[0].mainTexture = planePaintTextures[2];
						paintPriceTags[1].transform.GetChild(0).gameObject.SetActive(false);
						LoadValues();
					}
				}else {
					PlayerPrefs.SetInt("playerPlanePant",2);
					PlanesMaterials[0].mainTexture = planePaintTextures[2];
				}
			}
		}else if(planePaintIndex.Contains("B"))
		{
			if(planePaintIndex.Contains("1"))
			{
				PlanesMaterials[1].mainTexture = planePaintTextures[3];
				PlayerPrefs.SetInt("playerPlanePant",3);
			}
			else if(planePaintIndex.Contains("2"))
			{
				if(PlayerPrefs.GetInt("PaintLockStatusB2",0)==0)
				{
					if(cash>3000)
					{
						cash -= 3000;
						PlayerPrefs.SetInt("PlayerCash",cash);
						PlayerPrefs.SetInt("PaintLockStatusB2",1);
						PlayerPrefs.SetInt("playerPlanePant",4);
						PlanesMaterials[1].mainTexture = planePaintTextures[4];
						paintPriceTags[2].transform.GetChild(0).gameObject.SetActive(false);
						LoadValues();
					}
				}else {
					PlayerPrefs.SetInt("playerPlanePant",4);
					PlanesMaterials[1].mainTexture = planePaintTextures[4];
				}
			}
			else if(planePaintIndex.Contains("3"))
			{
				if(PlayerPrefs.GetInt("PaintLockStatusB3",0)==0)
				{
					if(cash>5000)
					{
						cash -= 5000;
						PlayerPrefs.SetInt("PlayerCash",cash);
						PlayerPrefs.SetInt("PaintLockStatusB3",1);
						PlayerPrefs.SetInt("playerPlanePant",5);
						PlanesMaterials[1].mainTexture = planePaintTextures[5];
						paintPriceTags[3].transform.GetChild(0).gameObject.SetActive(false);
						LoadValues();
					}
				}else {
					PlayerPrefs.SetInt("playerPlanePant",5);
					PlanesMaterials[1].mainTexture = planePaintTextures[5];
				}
			}
		}else if(planePaintIndex.Contains("C"))
		{
			if(planePaintIndex.Contains("1"))
			{
				PlanesMaterials[2].mainTexture = planePaintTextures[6];
				PlayerPrefs.SetInt("playerPlanePant",6);
			}
			else if(planePaintIndex.Contains("2"))
			{
				if(PlayerPrefs.GetInt("PaintLockStatusC2",0)==0)
				{
					if(cash>3000)
					{
						cash -= 3000;
						PlayerPrefs.SetInt("PlayerCash",cash);
						PlayerPrefs.SetInt("PaintLockStatusC2",1);
						PlayerPrefs.SetInt("playerPlanePant",7);
						PlanesMaterials[2].mainTexture = planePaintTextures[7];
						paintPriceTags[4].transform.GetChild(0).gameObject.SetActive(false);
						LoadValues();
					}
				}else {
					PlayerPrefs.SetInt("playerPlanePant",7);
					PlanesMaterials[2].mainTexture = planePaintTextures[7];
				}
			}
			else if(planePaintIndex.Contains("3"))
			{
				if(PlayerPrefs.GetInt("PaintLockStatusC3",0)==0)
				{
					if(cash>5000)
					{
						cash -= 5000;
						PlayerPrefs.SetInt("PlayerCash",cash);
						PlayerPrefs.SetInt("PaintLockStatusC3",1);
						PlayerPrefs.SetInt("playerPlanePant",8);
						PlanesMaterials[2].mainTexture = planePaintTextures[8];
						paintPriceTags[5].transform.GetChild(0).gameObject.SetActive(false);
						LoadValues();
					}
				}else {
					PlayerPrefs.SetInt("playerPlanePant",8);
					PlanesMaterials[2].mainTexture = planePaintTextures[8];
				}
			}
		}
	}
	/// <summary>
	/// Previews a plane without changing currentPlane or PlayerPlane; the button label shows
	/// whether that plane is owned, and plane 0 reads as owned because LoadValues sets its key.
	/// </summary>
	public void shopPlaneChoose(int planeIndex)
	{
		for (int planeCount = 0; planeCount < planesMainMenu.Length; planeCount++) {
			planesMainMenu[planeCount].SetActive (false);
		}
		planesMainMenu[planeIndex].SetActive (true);
		shopSelectedPlane = planeIndex;
		setPlayerPlaneName (planeIndex);
		print ("Selected Plane " + shopSelectedPlane.ToString ());
		if (PlayerPrefs.GetInt ("PlanePurchaseStatus" + planeIndex.ToString (), 0) == 0) {
			buySelectImage.text = buySelect [0];
		} else {
			buySelectImage.text = buySelect [1];
		}
	}
	/// <summary>
	/// Buys or selects shopSelectedPlane. Plane 1 costs 35000 and plane 2 costs 60000, and a
	/// purchase goes through when cash is at least the price: 40000 buys plane 1 and leaves 5000.
	/// An owned plane, including plane 0, is simply made current and saved to PlayerPlane.
	/// </summary>
	public void buySelectShop()
	{
		if(shopSelectedPlane ==1)
		{
			if(PlayerPrefs.GetInt("PlanePurchaseStatus"+shopSelectedPlane.ToString(),0)== 0)
			{
				if(cash<35000)
				{
					popupText.text = "Can not buy, insufficient cash.";
					popupText.transform.parent.parent.gameObject.SetActive(true);
				}else {
					cash-=35000;
					PlayerPrefs.SetInt("PlayerCash",cash);
					// LoadValues runs before the purchase key is saved; it refreshes the cash
					// labels and reactivates the previously saved plane, which is why the loop
					// below deactivates every plane before showing the bought one.
					LoadValues();
					PlayerPrefs.SetInt("PlanePurchaseStatus"+shopSelectedPlane.ToString(),1);
					for(int planeCount=0; planeCount <planesMainMenu.Length; planeCount++)
					{
						planesMainMenu[planeCount].SetActive(false);
					}
					 planesMainMenu[shopSelectedPlane].SetActive(true);
					buySelectImage.text = buySelect[1];
					currentPlane = shopSelectedPlane;
					// The lock is hidden here because LoadValues ran before the purchase key
					// existed.
					planeShopLockImages[0].SetActive(false);
					PlayerPrefs.SetInt("PlayerPlane",shopSelectedPlane);
				}
			}else {
				for(int planeCount=0; planeCount <planesMainMenu.Length; planeCount++)
				{
					planesMainMenu[planeCount].SetActive(false);
				}
				planesMainMenu[shopSelectedPlane].SetActive(true);
				PlayerPrefs.SetInt("PlayerPlane",shopSelectedPlane);
				currentPlane = shopSelectedPlane;
			}
		}else if(shopSelectedPlane ==2)
		{
			if(PlayerPrefs.GetInt("PlanePurchaseStatus"+shopSelectedPlane.ToString(),0)== 0)
			{
				if(cash<60000)
				{
					popupText.text = "Can not buy, insufficient cash.";
					popupText.transform.parent.parent.gameObject.SetActive(true);
				}else {
					cash-=60000;
					PlayerPrefs.SetInt("PlayerCash",cash);
					LoadValues();
					PlayerPrefs.SetInt("PlanePurchaseStatus"+shopSelectedPlane.ToString(),1);
					for(int planeCount=0; planeCount <planesMainMenu.Length; planeCount++)
					{
						planesMainMenu[planeCount].SetActive(false);
					}
					currentPlane = shopSelectedPlane;
					planesMainMenu[shopSelectedPlane].SetActive(true);
					buySelectImage.text = buySelect[1];
					planeShopLockImages[1].SetActive(false);
					PlayerPrefs.SetInt("PlayerPlane",shopSelectedPlane);
				}
			}else {
				for(int planeCount=0; planeCount <planesMainMenu.Length; planeCount++)
				{
					planesMainMenu[planeCount].SetActive(false);
				}
				 planesMainMenu[shopSelectedPlane].SetActive(true);
				currentPlane = shopSelectedPlane;
				print ("CurrentPlane: " + currentPlane);
				PlayerPrefs.SetInt("PlayerPlane",currentPlane);
			}

		}else if (shopSelectedPlane == 0)
		{
			for(int planeCount=0; planeCount <planesMainMenu.Length; planeCount++)
			{
				planesMainMenu[planeCount].SetActive(false);
			}
			planesMainMenu[shopSelectedPlane].SetActive(true);
			PlayerPrefs.SetInt("PlayerPlane",shopSelectedPlane);
			currentPlane = shopSelectedPlane;
		}
	}
	/// <summary>
	/// Drops the shop preview and shows currentPlane again; the label is set to the owned entry
	/// because the current plane is always owned.
	/// </summary>
	public void backFromShop()
	{
		for(int a=0; a <planesMainMenu.Length; a++)
		{
			planesMainMenu[a].SetActive(false);
		}
		buySelectImage.text = buySelect[1];
		planesMainMenu[currentPlane].SetActive(true);
		setPlayerPlaneName (currentPlane);
	}
}
