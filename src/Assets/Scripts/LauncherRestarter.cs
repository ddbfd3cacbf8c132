/*
 * Debug keys: R reloads the active scene, and T toggles Time.timeScale between 0 and 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LauncherRestarter : MonoBehaviour {

	private bool isFrozen;

	private void Update () {
		if (Input.GetKeyDown(KeyCode.R)) {
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		}

		if (Input.GetKeyDown(KeyCode.T)) {
			// isFrozen tracks only this toggle, not other changes to Time.timeScale.
			if (!isFrozen) {
				Time.timeScale = 0;
				isFrozen = true;
			} else {
				Time.timeScale = 1;
				isFrozen = false;
			}
		}
	}
}
