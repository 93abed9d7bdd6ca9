using UnityEngine;

/// <summary>
/// Scripts raise a flag to 1 to play its sound. Update plays each raised flag's clip once through
/// this object's AudioSource and lowers the flag to 0.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static int S0; //Start
	public static int S1; //Button
	public static int S2; //Back
	public static int S3; //Jump
	public static int S4; //Death
	public static int S6; //Bubble
	public static int S7; //Bubble pop
	public static int S8; //Point
	public static int S9; //Star
	public AudioClip StartSound;
	public AudioClip ButtonSound;
	public AudioClip BackSound;
	public AudioClip JumpSound;
	public AudioClip DeathSound;
	public AudioClip BubbleSound;
	public AudioClip PopSound;
	public AudioClip PointSound;
	public AudioClip StarSound;
	
	void Update ()
	{
		Play(ref S0, StartSound);
		Play(ref S1, ButtonSound);
		Play(ref S2, BackSound);
		Play(ref S3, JumpSound);
		Play(ref S4, DeathSound);
		Play(ref S6, BubbleSound);
		Play(ref S7, PopSound);
		Play(ref S8, PointSound);
		Play(ref S9, StarSound);
	}
	
	void Play (ref int flag, AudioClip clip)
	{
		if(flag == 1)
		{
			GetComponent<AudioSource>().PlayOneShot(clip);
			flag = 0;
		}
	}
}
