/*
 * Builds a test scene by hand and plays it from console input. Build resets the engine, adds an
 * inactive shell carrying a bomb, a plane, two enemies, ground tagged Finish and a trigger column,
 * and returns the plane. The enemies stay in a static field that Print and the tests read. Main
 * runs each input line as a Tap and prints after each one, then steps until the round is lost or
 * 30 s pass.
 */
using System;
using System.Linq;
using UnityEngine;

public static class Game {
	public static enemy[] enemies;

	static GameObject Box(float x, float y, float width, float height) {
		var g = new GameObject();
		g.transform.position = new(x, y, 0);
		g.AddComponent<Collider>().size = new(width, height, width);
		return g;
	}

	/// <summary>
	/// Engine.All skips inactive objects, so they get no messages, motion or collisions.
	/// </summary>
	static GameObject Off(GameObject g = null) {
		g ??= new();
		g.SetActive(false);
		return g;
	}

	public static plane Build() {
		// This must come first: every new GameObject joins Engine.scene, so objects from earlier
		// builds would otherwise linger.
		Engine.Reset();
		var shell = Off(Box(0, 0, 0.5f, 0.5f));
		shell.AddComponent<Rigidbody>();
		shell.AddComponent<AudioSource>().enabled = false;
		var prefab = shell.AddComponent<bomb>();
		prefab.speed = 1;
		prefab.explosionPrefab = Off();

		var body = Box(0, 20, 1, 1);
		body.transform.forward = new Vector3(1, -1, 0).normalized;
		body.AddComponent<Rigidbody>().velocity = new(5, -1, 0);
		body.AddComponent<AeroplaneController>();
		body.AddComponent<AeroplaneAIControl>();
		var p = body.AddComponent<plane>();
		var ui = new GameObject();
		p.pro = body.AddComponent<Projector>();
		p.bomb = prefab;
		p.ammo = 3;
		p.needCell = 10;
		p.galki = new[] { Off(), Off(), Off() };
		p.scoreLabel = ui.AddComponent<UILabel>();
		p.ammoLabel = ui.AddComponent<UILabel>();
		p.labelCell = ui.AddComponent<UILabel>();
		p.highScoreLabel = ui.AddComponent<UILabel>();

		// These boxes are 2 high at y 1, so their bottoms meet the ground's top at y 0 exactly.
		// Step's strict overlap test never counts that as touching.
		enemies = new[] { 40f, 60f }.Select(x => Box(x, 1, 2, 2).AddComponent<enemy>()).ToArray();
		foreach (var e in enemies) e.systems = new[] { Off() };
		Box(50, -0.5f, 200, 1).tag = "Finish";
		var checker = Box(70, 15, 2, 30);
		checker.GetComponent<Collider>().isTrigger = true;
		checker.AddComponent<winchecker>().enemies = enemies;
		ui.AddComponent<NGameMenu>().lostPanel = Off();
		return p;
	}

	public static void Tap(float time, float x, float y) {
		while (Time.time < time) Engine.Step();
		(Input.anyKeyDown, Input.mousePosition) = (true, new(x, y, 0));
		Engine.Frame();
		Input.anyKeyDown = false;
		Engine.Step();
	}

	/// <summary>
	/// Instance is set only in Start, so this needs at least one Engine.Step after Build.
	/// </summary>
	static bool Lost => NGameMenu.Instance.lostPanel.activeSelf;

	static void Print(plane p) => Console.WriteLine($"{Time.time:0.00} score={p.scoreLabel.text} ammo={p.ammoLabel.text} goal={p.labelCell.text} best={p.highScoreLabel.text} aim={p.pro.material.color} burning={enemies.Count(e => e.systems[0].activeSelf)}" + (Lost ? " lost" : ""));

	public static void Main() {
		var p = Build();
		for (string line; (line = Console.ReadLine()) != null; Print(p)) {
			var tap = line.Split(' ').Select(float.Parse).ToArray();
			Tap(tap[0], tap[1], tap[2]);
		}
		while (!Lost && Time.time < 30) Engine.Step();
		Print(p);
	}
}
