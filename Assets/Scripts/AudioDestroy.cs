/*
 * Removes its object once its audio clip's length in seconds has passed.
 */
using UnityEngine;

[System.Serializable]
public class AudioDestroy : MonoBehaviour
{
	public void Start ()
	{
		Destroy (gameObject, audio.clip.length);
	}	
}
