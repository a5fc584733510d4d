using UnityEngine;

[System.Serializable]
public class CountdownGraphical : MonoBehaviour
{
	/// <summary>
	/// Static, so PreGamePopupScript can hold and start the countdown without an instance.
	/// </summary>
	[System.NonSerialized]
	public static bool gameStarted ;
}
