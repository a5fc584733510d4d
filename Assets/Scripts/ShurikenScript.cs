/*
 * Drives one shuriken. Awake finds Sounds, MainGame and MainCamera by name and loads two particle
 * prefabs, so those objects and resources must exist. Start pushes it upward after 0.1 s and
 * enables its collider after 2 s. Touching the Player plays the camera's animation and costs a
 * life, while touching the Protector adds score. Either hit spawns particles, plays a sound and
 * destroys the shuriken.
 */
using UnityEngine;

public class ShurikenScript : MonoBehaviour {

	public MainGame mainGameScript; //communicatio
	public GameObject playerDiesParticles;
	public GameObject ShurikenDiesParticles;
	public GameObject mainCamera;
	public Sounds sounds;

	public float forceToBeApplied = 50;
	public PlayerLives playerLives;
	public Animator anim;

	public virtual void Awake () {
		sounds = 
			(Sounds)GameObject.Find ("Sounds").GetComponent (typeof(Sounds));
		playerDiesParticles = (GameObject)Resources.Load("Particles_PlayerDies");
		ShurikenDiesParticles = (GameObject)Resources.Load("Particles_ShurikenDies");
		mainGameScript = (MainGame)GameObject.Find ("MainGame").GetComponent (typeof(MainGame));
		playerLives = (PlayerLives)GameObject.Find ("MainCamera").GetComponent (typeof(PlayerLives));
	}

	public virtual void Start () {
		mainCamera = GameObject.Find ("MainCamera");
		Invoke ("AddForce", 0.1f);
		Invoke ("ToggleCollider", 2);
		// The collider stays off until ToggleCollider runs at 2 s, so the shuriken cannot hit
		// anything while it rises.
		collider2D.enabled = false;
		anim = (Animator) GetComponent (typeof(Animator));
		anim.SetBool ("Shuriken", false);
	}

	public virtual void AddForce() {
		rigidbody2D.AddForce (new Vector2 (0, forceToBeApplied));
	}

	public virtual void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.tag == "Player") {
			((Animation)mainCamera.GetComponent (typeof(Animation))).Play ();
			Instantiate (playerDiesParticles, other.transform.position, Quaternion.identity);
			sounds.PlayPlayerHit ();
			// This lowers the static counter shared through the class, not anything on the
			// playerLives field.
			PlayerLives.livesLeft--;
			Destroy (gameObject);
		}

		if (other.gameObject.tag == "Protector") {
			Instantiate (ShurikenDiesParticles, other.transform.position, Quaternion.identity);
			sounds.PlayShurikenHit ();
			mainGameScript.UpdateScoreInGame (); //communicatio
			Destroy (gameObject);
		}
	}

	public virtual void ToggleCollider() {
		anim.SetBool ("Shuriken", true);
		collider2D.enabled = true;
		transform.position = new Vector3(transform.position.x, transform.position.y, -5);
	}
}
