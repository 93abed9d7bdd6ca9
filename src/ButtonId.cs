/*
 * Attaches a string id to an object; static ints are class-wide.
 */
using UnityEngine;

public class ButtonId : MonoBehaviour {

	public string id;

	/// <summary>
	/// Shared by every ButtonId instance, not stored per object.
	/// </summary>
	public static int main;
	public static int next;
	public static int restart;
}
