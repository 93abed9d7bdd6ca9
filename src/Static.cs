/*
 * Holds game state in static fields that other scripts read and write directly, and loads and
 * saves coins, best score and the player choice with PlayerPrefs. Each frame, Update copies the
 * statics into matching instance fields, which makes them visible in the Inspector. Setting
 * DeleteClear to 1 resets the saved data on the next frame.
 */
using UnityEngine;
 
public class Static : MonoBehaviour
{
	public int adMob;
	private GameObject _InAppBilling;
	public int adCount;
	public static int Pause;
	public int pause;
	public static int Reset;
	public int reset;
	public static int Count;
	public int count;
	public static int BestCount;
	public int best;
	public static int StarCoin;
	public int coin;
	public static int PlayerSet;
	public int playerSet;
	public static int BubbleOn;
	public int bubbleon;
	public static int AdCount;
	public static int More;
	public int DeleteClear;
			
	void Start ()
	{			
		Screen.SetResolution (480, 800, true);
		
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 60;
		
		if (Application.platform == RuntimePlatform.Android)
		{
			AudioListener.volume = 1;
		}
		else
		{
			AudioListener.volume = 0.15f;
		}
		
		// adMob is a per-instance guard, so ad setup runs once for each component unless it is
		// already set to 1.
		if(adMob == 0)
		{			
			AdMobAndroid.init("ca-app-pub-XXXXXXXXXXXXXXXX/ZZZZZZZZZZ");
			AdMobAndroid.createBanner(AdMobAndroidAd.smartBanner, AdMobAdPlacement.top);
			AdMobAndroid.hideBanner(false);
			adMob = 1;
		}
		
		// GetInt returns 0 for a missing key, so a first launch gets PlayerSet 1.
		StarCoin = PlayerPrefs.GetInt("StarCoin");
		BestCount = PlayerPrefs.GetInt("BestCount");
		PlayerSet = PlayerPrefs.GetInt("PlayerSet");
		if(PlayerSet == 0)
		{
			PlayerSet = 1;
		}
	}
	
	void Update ()
	{		
		// Delete is called every frame and only acts when DeleteClear is 1.
		Delete();
		pause = Pause;
		reset = Reset;
		count = Count;
		best = BestCount;
		coin = StarCoin;
		playerSet = PlayerSet;
		bubbleon = BubbleOn;
		adCount = AdCount;
		
		// Editor-only debug: space loads sample values and toggles timeScale between 0 and 1.
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			if (Input.GetKeyDown("space"))
			{
				StarCoin = 15;
				BestCount = 120;
				Count = 28;
				if(Time.timeScale == 0)
					Time.timeScale = 1;
				else
					Time.timeScale = 0;
			}
		}
	}
	
	/// <summary>
	/// Each save method writes only its own key.
	/// </summary>
	public void SSave ()
	{
		PlayerPrefs.SetInt("StarCoin", StarCoin);
	}
	
	public void BSave ()
	{
		PlayerPrefs.SetInt("BestCount", BestCount);
	}
	
	public void PSave ()
	{
		PlayerPrefs.SetInt("PlayerSet", PlayerSet);
	}
	public void Delete()
	{
		if(DeleteClear == 1)
		{
			StarCoin = 0;
			PlayerPrefs.SetInt("StarCoin", StarCoin);
			// Reading the key back keeps the static field equal to the stored value.
			StarCoin = PlayerPrefs.GetInt("StarCoin");
			BestCount = 0;
			PlayerPrefs.SetInt("BestCount", BestCount);
			BestCount = PlayerPrefs.GetInt("BestCount");
			PlayerSet = 1;
			PlayerPrefs.SetInt("PlayerSet", PlayerSet);
			PlayerSet = PlayerPrefs.GetInt("PlayerSet");
			DeleteClear = 0;
		}
	}	
}
