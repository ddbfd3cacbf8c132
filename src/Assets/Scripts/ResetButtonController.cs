/*
 * Turns the reset button into a confirm step. Start remembers the label text and hides the yes and
 * no buttons. RequestReset swaps in the question and the yes and no buttons, and CancelReset puts
 * back the label and the reset button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

public class ResetButtonController : MonoBehaviour {

	SoundManager sndMan;

	GameObject r;
	GameObject y;
	GameObject n;
	Text t;
	string resetLabel;

	void Start(){
		sndMan = FindObjectOfType<SoundManager>();
		r = GameObject.Find("Reset");
		y = GameObject.Find("YesReset");
		n = GameObject.Find("NoReset");
		t = GameObject.Find("resetText").GetComponent<Text>();
		resetLabel = t.text;
		y.gameObject.SetActive(false);
		n.gameObject.SetActive(false);
	}

	public void RequestReset(){
		sndMan.PlayClick();
		t.text = "Are you sure?";
		r.gameObject.SetActive(false);
		y.gameObject.SetActive(true);
		n.gameObject.SetActive(true);
	}

	//Deletes the saved progress; the restarts and the purchase are kept.
	public void ConfirmReset(){
		sndMan.PlayClick();
		// Both values are read before DeleteAll, which would wipe them, and are written back
		// afterwards.
		int restarts = ObscuredPrefs.GetInt("restartPref");
		int bought = ObscuredPrefs.GetInt("hasBoughtGame");
		ObscuredPrefs.DeleteAll();
		ObscuredPrefs.SetInt("restartPref", restarts);
		ObscuredPrefs.SetInt("hasBoughtGame", bought);
		// Reloading the current scene makes its scripts read the now-empty progress again.
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

	public void CancelReset(){
		sndMan.PlayClick();
		t.text = resetLabel;
		r.gameObject.SetActive(true);
		y.gameObject.SetActive(false);
		n.gameObject.SetActive(false);
	}
}
