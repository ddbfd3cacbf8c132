/*
 * Handles the menu's buttons. ClassicMode, SpeedrunMode and PracticeMode set
 * MySceneManager.gameMode to 1, 2 and 3 before moving on. Course buttons save the picked course
 * under a key for the current mode and then hand over to CourseController. Start must have found
 * SoundManager, MySceneManager and CourseController before any button is pressed, since every
 * handler uses at least one of them without a null check.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

public class MenuController : MonoBehaviour {

	SoundManager sndMan;
	MySceneManager msm;
	CourseController cCon;

	void Start () {
		sndMan = FindObjectOfType<SoundManager>();
		msm = FindObjectOfType<MySceneManager>();
		cCon = FindObjectOfType<CourseController>();
	}

	//Buttons that only move between screens.
	public void LoadScene (string name) {
		sndMan.PlayClick();
		SceneManager.LoadScene(name);
	}

	public void ClassicMode () {
		msm.gameMode = 1;
		// Classic and speedrun share one course select scene, so only gameMode tells them apart
		// there.
		LoadScene("0-courses");
	}

	public void SpeedrunMode () {
		msm.gameMode = 2;
		LoadScene("0-courses");
	}

	public void PracticeMode () {
		sndMan.PlayClick();
		msm.gameMode = 3;
		// Practice loads no scene here; PracticeManager.StartPractice takes over from this point.
		FindObjectOfType<PracticeManager>().StartPractice();
	}

	//Remembers the course for the course select screen of this mode.
	void SaveLastCourse (int course) {
		sndMan.PlayClick();
		// Practice (mode 3), or any other mode, saves nothing.
		if (msm.gameMode == 1) {
			ObscuredPrefs.SetInt("lastClassic", course);
		} else if (msm.gameMode == 2) {
			ObscuredPrefs.SetInt("lastSpeedrun", course);
		}
	}

	/// <summary>
	/// For example, course 5 in speedrun writes lastSpeedrun = 5 before CourseController.Course5
	/// runs.
	/// </summary>
	public void LoadCourse1 () { SaveLastCourse(1); cCon.Course1(); }
	public void LoadCourse2 () { SaveLastCourse(2); cCon.Course2(); }
	public void LoadCourse3 () { SaveLastCourse(3); cCon.Course3(); }
	public void LoadCourse4 () { SaveLastCourse(4); cCon.Course4(); }
	public void LoadCourse5 () { SaveLastCourse(5); cCon.Course5(); }
	public void LoadCourse6 () { SaveLastCourse(6); cCon.Course6(); }
	public void LoadCourse7 () { SaveLastCourse(7); cCon.Course7(); }
	public void LoadCourse8 () { SaveLastCourse(8); cCon.Course8(); }
	public void LoadCourse9 () { SaveLastCourse(9); cCon.Course9(); }
	public void LoadCourse10 () { SaveLastCourse(10); cCon.Course10(); }
	public void LoadCourse11 () { SaveLastCourse(11); cCon.Course11(); }
}
