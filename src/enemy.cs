/*
 * Switches an enemy's linked objects. Destroy credits the plane with one score and one ammo and
 * turns them on, while Ressurect turns them off.
 */
using UnityEngine;

public class enemy : MonoBehaviour {
	public GameObject[] systems;
	
	public void Ressurect() {
		for (int i = 0; i < systems.Length; i++) {
			systems[i].SetActive(false);
		}		
	}
	
	public void Destroy() {
		plane.Instance.score++;
		plane.Instance.ammo++;
		
		for (int i = 0; i < systems.Length; i++) {
			systems[i].SetActive(true);
		}
	}
}
