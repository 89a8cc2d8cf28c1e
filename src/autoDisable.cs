using UnityEngine;

public class autoDisable : MonoBehaviour {
	public float disableTime = 2f;

	/// <summary>
	/// The object hides itself disableTime seconds after each enable. Invoke finds InActive by
	/// name.
	/// </summary>
	void OnEnable()
	{
		Invoke("InActive",disableTime);
	}
	// Update is called once per frame
	void Update () 
	{
	
	}
	void active()
	{
		gameObject.SetActive(true);
	}
	void InActive()
	{
		gameObject.SetActive(false);
	}
}
