// Stand-in for the rewind asset's manager. Nothing here records motion to play back, so a rewind
// only runs for a short span of game time and then ends, after which a new one can start.
using UnityEngine;

public class RewindManager : MonoBehaviour {
	const float RewindSeconds = 3f;
	public static bool RewindStarted;
	static float rewindLeft;

	public static void StartRewind () {
		RewindStarted = true;
		rewindLeft = RewindSeconds;
	}

	void Update () {
		if (RewindStarted) {
			rewindLeft -= Time.deltaTime;
			RewindStarted = rewindLeft > 0;
		}
	}
}
