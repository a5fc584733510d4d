/*
 * Keeps its object alive across scene loads.
 */
using UnityEngine;

[System.Serializable]
public class DontDestoryObjectBetweenLevels : MonoBehaviour
{
	public void Awake ()
	{
		DontDestroyOnLoad (transform.gameObject);
	}	
}
