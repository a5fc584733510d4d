/*
 * Plays the assigned audio source for a shuriken hit or a player hit.
 */
using UnityEngine;

public class Sounds : MonoBehaviour {

	public AudioSource shurikenHit;
	public AudioSource playerHit;

	public virtual void PlayShurikenHit () {
		shurikenHit.Play ();
	}

	public virtual void PlayPlayerHit () {
		playerHit.Play ();
	}
}
