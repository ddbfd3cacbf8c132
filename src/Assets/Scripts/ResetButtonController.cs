using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ResetButtonController : MonoBehaviour {

	SoundManager sndMan;

	GameObject r;
	GameObject y;
	GameObject n;
	Text t;

	void Start(){
		sndMan = FindObjectOfType<SoundManager>();
		r = GameObject.Find("Reset");
		y = GameObject.Find("YesReset");
		n = GameObject.Find("NoReset");
		t = GameObject.Find("resetText").GetComponent<Text>();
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
}
