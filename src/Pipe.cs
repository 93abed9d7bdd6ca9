/*
 * Moves a pipe pair left at the same fixed speed as ItemPack while Static.Pause is 0, and destroys
 * it past x -20 or when the shared static Delete flag is 1. At spawn, Start gives both halves,
 * PipeA and PipeB, the same randomly chosen texture. Because Delete is static, any instance's
 * Start resets it to 0 for all pipes.
 */
using UnityEngine;
 
public class Pipe : MonoBehaviour
{
	public static int Delete;
	public GameObject PipeA;
	public GameObject PipeB;
	public Texture2D Pipe1;
	public Texture2D Pipe2;
	public Texture2D Pipe3;
	public Texture2D Pipe4;
	public Texture2D Pipe5;
	public Texture2D Pipe6;
	
	void Start ()
	{
		Delete = 0;
		// The integer Random.Range excludes its maximum, so this yields 1 to 6, and each value
		// matches exactly one of the branches below.
		int randomSet = Random.Range(1, 7);
		if(randomSet == 1)
		{
			PipeA.renderer.material.mainTexture = Pipe1;
			PipeB.renderer.material.mainTexture = Pipe1;
		}
		if(randomSet == 2)
		{
			PipeA.renderer.material.mainTexture = Pipe2;
			PipeB.renderer.material.mainTexture = Pipe2;
		}
		if(randomSet == 3)
		{
			PipeA.renderer.material.mainTexture = Pipe3;
			PipeB.renderer.material.mainTexture = Pipe3;
		}
		if(randomSet == 4)
		{
			PipeA.renderer.material.mainTexture = Pipe4;
			PipeB.renderer.material.mainTexture = Pipe4;
		}
		if(randomSet == 5)
		{
			PipeA.renderer.material.mainTexture = Pipe5;
			PipeB.renderer.material.mainTexture = Pipe5;
		}
		if(randomSet == 6)
		{
			PipeA.renderer.material.mainTexture = Pipe6;
			PipeB.renderer.material.mainTexture = Pipe6;
		}
	}
	
	void Update ()
	{
		if(Static.Pause == 0)
		{
			gameObject.transform.Translate(Vector3.left * (6.2f * Time.smoothDeltaTime));
		}
		if(gameObject.transform.position.x < -20) 
		{
			Destroy(gameObject);
		}
		if(Delete == 1)
		{
			Destroy(gameObject);
		}
	}
}
