/*
 * Each physics step turns the bomb toward its target point and pushes it forward. On any collision
 * it credits a struck enemy, spawns an explosion and removes itself.
 */
using UnityEngine;

public class bomb : MonoBehaviour {
	public GameObject explosionPrefab;
	public Vector3 target;
	public float speed;
	
	void Start() {
		if (UserSettings.SoundEnabled) {
			audio.enabled = true;
		}
	}
	
	void FixedUpdate() {
		transform.LookAt(target);
		// The impulse is added every step, so the bomb keeps speeding up until it hits something.
		rigidbody.AddForce(transform.forward * speed, ForceMode.Impulse);
	}
	
	void OnCollisionEnter(Collision col) {
		if (col.transform.GetComponent<enemy>()) {
			col.transform.GetComponent<enemy>().Destroy();
		}
		
		Instantiate(explosionPrefab, transform.position, Quaternion.identity);
		Destroy(gameObject);
	}
}
