/*
 * Handles the player's collisions while Static.Pause is 0, branching on the other object's tag.
 * Checkpoints and star coins raise the counters and save them through the Static component on
 * _StaticManager. Pipes end the run unless a bubble shield is on. Bubble items turn the shield on.
 * Sounds are requested by setting SoundManager flags to 1.
 */
using UnityEngine;
using System.Collections;
 
public class Player : MonoBehaviour
{
	private GameObject _StaticManager;
	public GameObject BubbleEffect;
	public int Check;
	public int lonce;
	
	void Start ()
	{
		_StaticManager = GameObject.Find("_StaticManager");
	}
		
	void OnCollisionEnter (Collision other)
	{
		if(Static.Pause == 0)
		{
			if (other.gameObject.tag == "Check")
			{
				// A new best is saved immediately, so it survives even if the run ends before any
				// later save.
				Static.Count = Static.Count + 1;
				SoundManager.S8 = 1;
				if(Static.Count > Static.BestCount)
				{
					Static.BestCount = Static.Count;
					_StaticManager.GetComponent<Static>().BSave();
				}
				Destroy(other.gameObject);
			}
			if (other.gameObject.tag == "Pipe")
			{
				if(Static.BubbleOn == 1)
				{								
					// BubbleOn stays 1 for 0.8 s, so further pipe hits in that window are also
					// survived. lonce lets the shield-break sound play only once until BubbleReset
					// clears it.
					StartCoroutine("BubbleReset");
					BubbleEffect.gameObject.SetActiveRecursively(false);
					if(lonce == 0)
					{
						SoundManager.S7 = 1;
						lonce = 1;
					}
				}
				
				if(Static.BubbleOn == 0)
				{
					Static.Pause = 4;//Dead
					Static.AdCount++;
					SoundManager.S4 = 1;
					// More is set on every death except the fourth, which is the death that
					// displays the interstitial.
					if(Static.AdCount != 4)
					{
						Static.More = 1;
					}
				}
				// The request runs on every pipe hit, shielded or not, the display only on a death.
				// AdCount rises only on death, so deaths 1 and 2 request an interstitial, death 4
				// shows it, and 6 restarts the cycle.
				if(Static.AdCount <= 2)
				{
					AdMobAndroid.requestInterstital("ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY");
					AdMobAndroid.isInterstitalReady();
				}
				if(Static.AdCount == 4 && Static.BubbleOn == 0)
				{
					AdMobAndroid.displayInterstital();
				}
				if(Static.AdCount >= 6)
				{
					Static.AdCount = 0;
				}		
			}
			if (other.gameObject.tag == "StarCoin")
			{
				Static.StarCoin++;
				SoundManager.S9 = 1;
				_StaticManager.GetComponent<Static>().SSave();
				Destroy(other.gameObject);
			}
			if (other.gameObject.tag == "BubbleItem")
			{
				Static.BubbleOn = 1;
				SoundManager.S6 = 1;
				Destroy(other.gameObject);
				BubbleEffect.gameObject.SetActiveRecursively(true);
			}
		}
	}
	/// <summary>
	/// Ends the shield grace window after 0.8 seconds of scaled time.
	/// </summary>
	IEnumerator BubbleReset () {
		yield return new WaitForSeconds(0.8f);
		Static.BubbleOn = 0;
		lonce = 0;
	}
}
