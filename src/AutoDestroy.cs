using UnityEngine;

/// <summary>
/// Schedules removal of this object Sec seconds after Start; zero or negative destroys at end of
/// frame.
/// </summary>
public class AutoDestroy : MonoBehaviour {
	public float Sec;
	// Use this for initialization
	void Start () {
		Destroy(gameObject, Sec);
	}
}
