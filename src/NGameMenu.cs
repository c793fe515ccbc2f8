/*
 * Start publishes this menu as Instance; OnLost shows the lost panel.
 */
using UnityEngine;

public class NGameMenu : MonoBehaviour {
	public static NGameMenu Instance;
	public GameObject lostPanel;
	
	void Start() {
		Instance = this;
	}
	
	public void OnLost() {
		lostPanel.SetActive(true);
	}
}
