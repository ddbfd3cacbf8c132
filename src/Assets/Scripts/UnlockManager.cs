/*
 * Works out how many courses are open from the saved best scores. UnlockCourses sums
 * bestScore1..bestScore11 and finds the highest course whose threshold the sum reaches. It saves
 * that count as unlockedPref and, if a GPGManager exists, reports each open course to it.
 * GetUnlockedLevel reads the count back, returning 1 if it was never saved. Awake sets the
 * thresholds in code, replacing any inspector values.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class UnlockManager : MonoBehaviour {

	//The game score (the sum of the best course scores) at or below which each course opens.
	public int unlock1;
	public int unlock2;
	public int unlock3;
	public int unlock4;
	public int unlock5;
	public int unlock6;
	public int unlock7;
	public int unlock8;
	public int unlock9;
	public int unlock10;
	public int unlock11;

	public static UnlockManager instance = null;

	void Awake () {
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}

		DontDestroyOnLoad(gameObject);

		unlock1 = 0;
		unlock2 = -3;
		unlock3 = -6;
		unlock4 = -10;
		unlock5 = -14;
		unlock6 = -18;
		unlock7 = -23;
		unlock8 = -28;
		unlock9 = -34;
		unlock10 = -40;
		unlock11 = -47;
	}

	public void UnlockCourses () {
		int score = 0;
		for (int i = 1; i <= 11; i++) {
			// A missing key reads as 0, so unplayed courses add nothing.
			score += ObscuredPrefs.GetInt("bestScore" + i);
		}

		int[] unlocks = { unlock1, unlock2, unlock3, unlock4, unlock5, unlock6, unlock7, unlock8, unlock9, unlock10, unlock11 };
		int unlocked = 1;
		for (int i = 2; i <= 11; i++) {
			// Lower sums are better: a sum of -12 meets -3, -6 and -10 but not -14, so courses up
			// to 4 open. Because the thresholds fall, the highest course met is also the last one
			// the loop assigns.
			if (score <= unlocks[i - 1]) {
				unlocked = i;
			}
		}
		ObscuredPrefs.SetInt("unlockedPref", unlocked);

		GPGManager gpgMan = FindObjectOfType<GPGManager>();
		if (gpgMan != null) {
			// Every call reports all open courses from 2 upward, not only newly opened ones.
			for (int i = 2; i <= unlocked; i++) {
				gpgMan.AchUnlockCourse(i);
			}
		}
	}

	public int GetUnlockedLevel () {
		if (ObscuredPrefs.HasKey("unlockedPref")) {
			return ObscuredPrefs.GetInt("unlockedPref");
		}
		return 1;
	}
}
