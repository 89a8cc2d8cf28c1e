using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Kept across scenes under the name "Ads". Each call shows its ad only when one is ready.
/// </summary>
public class Ads : MonoBehaviour
{
	public void showAdInit()
	{
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}
	}

	public void showAd()
	{
		if (Advertisement.IsReady("video"))
		{
			Advertisement.Show("video");
		}
	}
}
