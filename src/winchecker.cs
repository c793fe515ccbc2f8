/*
 * When any collider under the plane's root enters this trigger, Ressurect is called on each listed
 * enemy, turning its objects off.
 */
using UnityEngine;

public class winchecker : MonoBehaviour {
	public enemy[] enemies;
	
	void Start() { 
	            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            }

	
	void OnTriggerEnter(Collider col) {
		if(col.transform.root.GetComponent<plane>() != null) {
			for(int i = 0; i < enemies.Length; i++) {
				enemies[i].Ressurect();
			}
		}
	}
}
