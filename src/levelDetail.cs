/*
 * Sets up one level button from saved data and launches that level. The GameObject's name is the
 * level number and, together with country, forms the PlayerPrefs keys for the level's unlock
 * state, best time and finishing position.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class levelDetail : MonoBehaviour {

	public string country;
	public Image positionImage;
	public Text bestTime;
	public Sprite[] positionSprites;
	public MainMenuManager _GM;
	public GameObject lockImage;
	float best;
	int position;

	// Use this for initialization
	void Start () 
	{
		// The name must parse as an integer. Level 1 is never unlocked here and keeps its scene
		// setup; higher levels open when the lockStatus key is 1.
		if(int.Parse(gameObject.name) >1 && PlayerPrefs.GetInt(country+gameObject.name+"lockStatus",0) == 1)
		{
			gameObject.GetComponent<Button>().interactable = true;
			lockImage.SetActive(false);
		}

		best = PlayerPrefs.GetFloat (country + gameObject.name + "best", 0);
		position = PlayerPrefs.GetInt (country + gameObject.name + "position", 0);
		bestTime.text = "Best: "+best.ToString("F")+" sec";
		// Positions 1–3 select sprites 0–2, 0 hides the image, and any other value leaves it as it
		// is.
		if(position == 0)
		{
			positionImage.gameObject.SetActive(false);
		}else if( position == 1)
		{
			positionImage.gameObject.SetActive(true);
			positionImage.sprite = positionSprites[0];
		}else if( position == 2)
		{
			positionImage.gameObject.SetActive(true);
			positionImage.sprite = positionSprites[1];
		}else if( position == 3)
		{
			positionImage.gameObject.SetActive(true);
			positionImage.sprite = positionSprites[2];
		}

	}

	public void loadLevel()
	{
		PlayerPrefs.SetInt ("currentLevel", int.Parse(gameObject.name));
		_GM.showLoadingScreen();
		_GM.showAdMenu ();
		// The country picks the scene build index: usa 1, uae 2, uk 3, japan 4, brazil 5; any
		// other value loads no scene.
		if(country =="usa")
		{
			SceneManager.LoadScene (1);
		}else if(country == "uae")
		{
			SceneManager.LoadScene (2);
		}else if(country == "uk")
		{
			SceneManager.LoadScene (3);
		}else if(country == "japan")
		{
			SceneManager.LoadScene (4);
		}else if(country == "brazil")
		{
			SceneManager.LoadScene (5);
		}	
	}

}
