/*
 * Moves the object left at a fixed speed while Static.Pause is 0, and destroys it past x -20 or
 * whenever the shared Delete flag is 1.
 */
using UnityEngine;
 
public class ItemPack : MonoBehaviour
{
	public static int Delete;
	
	void Start ()
	{
		Delete = 0;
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
