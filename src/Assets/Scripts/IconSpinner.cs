/*
 * Spins the assigned icon a full turn every 12 seconds, looping, and keeps spinning while time is
 * paused.
 */
using UnityEngine;

public class IconSpinner : MonoBehaviour {

	public GameObject myIcon;

	void Start () {
		RectTransform icon = myIcon.GetComponent<RectTransform>();
		LeanTween.rotateAround(icon, new Vector3(0f, 0f, 360), 360f, 12f).setLoopClamp().setIgnoreTimeScale(true);
	}
}
