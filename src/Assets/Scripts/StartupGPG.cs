/*
 * Only when MySceneManager reports the splash scene, waits one second after Start, then enables
 * the GPGManager component on this same GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StartupGPG : MonoBehaviour
{

		private MySceneManager msm;

		void Start ()
		{
				msm = FindObjectOfType (typeof(MySceneManager)) as MySceneManager;
				if (msm.sceneName == "splash") {
						StartCoroutine (EnableGPGScript ());
				}
		}

		IEnumerator EnableGPGScript ()
		{
				yield return new WaitForSeconds (1f);
				
				GetComponent<GPGManager> ().enabled = true;
		}
}
