/*
 * Each protector disappears 0.15 seconds after it spawns.
 */
using UnityEngine;

[System.Serializable]
public class ProtectorScript : MonoBehaviour
{
	public void Start ()
	{
		Destroy (gameObject, 0.15f);
	}
	
	public void Update ()
	{
	}
}
