/*
 * Destroys its object 0.2 seconds after it starts.
 */
using UnityEngine;

[System.Serializable]
public class ParicleDestroyScript : MonoBehaviour
{
	public void Start ()
	{
		Destroy (gameObject, 0.2f);
	}
}
