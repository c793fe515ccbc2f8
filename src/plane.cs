/*
 * Runs the player plane. Each physics step it refreshes the progress label and milestone markers,
 * colours the projector by whether its ray hits an enemy, and turns a buffered tap into a bomb
 * aimed where that ray lands. Running out of ammo or touching a Finish-tagged object ends the
 * round and saves a higher best score.
 */
using UnityEngine;

public class plane : MonoBehaviour {
	public bomb bomb;
	/// <summary>
	/// Assigned in Start; enemy.Destroy reaches score and ammo through it.
	/// </summary>
	public static plane Instance;
	float ShootDelay = 1; 
	/// <summary>
	/// With the one-second delay, a tap at time 1.05 fires because 0.1 + 1 &lt; 1.05, and the next
	/// shot must come after 2.05.
	/// </summary>
	float LastShootTime = 0.1f;
	public UILabel ammoLabel;
	public UILabel scoreLabel;
	public UILabel highScoreLabel;
	public UILabel labelCell;
       

	
	Rect ammoRect;
	Rect ammoTexRect;
	Rect scoreRect;
	Rect scoreTexRect;

	Rect hightScoreRect;
	public int needCell=0;
	
	public int ammo = 0;
	public int score = 0;
	public Projector  pro;

	Rect tapRect;

	bool gameOver = false;
	/// <summary>
	/// The best score lives in PlayerPrefs, so each get and set reads or writes storage directly.
	/// </summary>
	public int hightscore
	{
		get
		{
			return PlayerPrefs.GetInt("HightScore", 0);
		}
		set
		{
			PlayerPrefs.SetInt("HightScore", value);
		}
	}

	bool hardcore;
	
	void Start() {
		Instance = this;
	
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		
		
		
		
		scoreRect = new Rect(Screen.width * 0.15f, Screen.height *0.015f, Screen.width * 0.1f, Screen.height * 0.1f);
		scoreTexRect = new Rect(Screen.width * 0.015f, Screen.height *0.015f, Screen.width * 0.1f, Screen.height * 0.1f);
		ammoRect = new Rect(Screen.width * 0.15f, Screen.height *0.13f, Screen.width * 0.1f, Screen.height * 0.1f);
		ammoTexRect = new Rect(Screen.width * 0.015f, Screen.height *0.13f, Screen.width * 0.1f, Screen.height * 0.1f);

		hightScoreRect = new Rect(Screen.width * 0.45f, Screen.height * 0.1f, Screen.width * 0.1f,Screen.height * 0.1f);
	}

	void ProjectorUpdate() {
		if(canTap) {
			pro.material.color = Color.green;
		}
		else {
			pro.material.color = Color.red;
		}
	}

	bool canTap = false;

	void CanTapUpdate() {
		Ray ray  = new Ray (pro.transform.position, pro.transform.forward);
		RaycastHit hit  = new RaycastHit();
		// If the ray hits nothing, canTap keeps its previous value.
		if(Physics.Raycast(ray, out hit)) {
			if(hit.transform.GetComponent<enemy>()) {
				if(canTap == false) {
					lastChanseStart = Time.time;
				}
				canTap = true;
			}
			else {
				if(lastChanseEnd < Time.time) {
					lastChanseEnd = Time.time;
				}
				canTap = false;
			}
		}
	}

	float lastChanseEnd = 0.2f;
	float lastChanseStart;
	float chanseDelay = 7f;
	float startDelay = 3f;

	public GameObject [] galki;

	bool tapped;

	void Update() {
		// Key presses are OR-ed in every frame and consumed in FixedUpdate, so a press is kept
		// even when no physics step runs that frame.
		tapped |= Input.anyKeyDown;
	}

	void FixedUpdate() {
		labelCell.text = score.ToString()  + "/"+needCell.ToString();

		// The checks run in ascending order, so at score 150 the first two markers show and the
		// target ends at 1000.
		if(score>=10)
		{
			galki[0].SetActive(true);
			needCell = 100;
		}
		if(score>=100)
		{
			galki[1].SetActive(true);
			needCell = 1000;
		}
		if(score>=1000)
		{
			galki[2].SetActive(true);
			needCell = 10000;
		}

		ProjectorUpdate()	;
		
		CanTapUpdate();
		if(!gameOver && tapped) {
			tapped = false;
			// Mouse y counts up from the bottom, so only taps in the lower three quarters of the
			// screen fire; other taps are dropped.
			if(Input.mousePosition.y <= Screen.height*0.75f) {
				if(LastShootTime + ShootDelay < Time.time) {
					LastShootTime = Time.time;
					Shoot();
				}
			}
		}
	}
	
	public void GetDown() {
		GetComponent<AeroplaneController>().enabled = false;
		GetComponent<AeroplaneAIControl>().enabled = false;
	}

	public void GameOver() {
		gameOver = true;
		
		if (UserSettings.SoundEnabled) {
			SoundPlayer.PlaySound("battletank_lose");
		}
		NGameMenu.Instance.OnLost();
		if(score > hightscore) {
			hightscore = score;
		}
	}
	
	void Shoot() {
		// Firing with zero ammo puts ammo back to 0 and ends the round without a bomb.
		ammo--;
		if(ammo < 0){
			ammo = 0;
			GameOver();
			return;
		}
		

		// The bomb spawns one unit below the plane; if the ray misses, its target keeps the
		// prefab's value.
		bomb obj = Instantiate(bomb, transform.position+Vector3.down, Quaternion.identity) as bomb;
		Ray ray  = new Ray (pro.transform.position, pro.transform.forward);
		RaycastHit hit  = new RaycastHit();
		if(Physics.Raycast(ray, out hit)) {
			obj.target = hit.point;
		}

	}
	
	void OnGUI() {
		scoreLabel.text = score.ToString();
		ammoLabel.text = ammo.ToString();
		if(gameOver == true) {
			highScoreLabel.text = hightscore.ToString();
		}
		else {
			highScoreLabel.text = string.Empty;
		}
	}
	
	
	void OnCollisionEnter(Collision col) {
		// The gameOver check stops repeated contacts from calling GameOver again.
		if(!gameOver && col.transform.tag == "Finish") {
			GameOver();
		}
	}
}
