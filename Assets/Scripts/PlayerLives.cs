/*
 * Draws one heart per remaining life in a row at the top left, reading the static livesLeft that
 * MainGame resets and watches.
 */
using UnityEngine;

[System.Serializable]
public class PlayerLives : MonoBehaviour
{
	public Texture heartImage ;
	[System.NonSerialized]
	public static int livesLeft = 5 ;

	public void start ()
	{
		
	}

	public void OnGUI ()
	{
		Rect drawingRectangle = new Rect (10, 20, Screen.width, Screen.height) ;
		
		GUILayout.BeginArea (drawingRectangle);		
		GUILayout.BeginHorizontal ();
		
		
		ImagesForInteger (livesLeft, heartImage);
		
		GUILayout.FlexibleSpace ();
		GUILayout.EndHorizontal ();
		GUILayout.EndArea ();
	
	}

	public void ImagesForInteger (int total, Texture icon)
	{
		// A total of zero or less draws no hearts.
		for (int i = 0; i < total; i++)
						GUILayout.Label (icon);				
	}
}
