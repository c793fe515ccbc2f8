/*
 * Plays the clip loaded by that name at the origin.
 */
using UnityEngine;

public class SoundPlayer {
	public static void PlaySound(string name) {
		AudioSource.PlayClipAtPoint(Resources.Load(name) as AudioClip, new Vector3());
	}
}
