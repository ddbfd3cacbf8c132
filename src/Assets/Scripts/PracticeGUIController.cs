/*
 * Lets UI events show or hide this object.
 */
using UnityEngine;

public class PracticeGUIController : MonoBehaviour {

	public void enableObject(){
		gameObject.SetActive(true);
	}

	public void disableObject(){
		gameObject.SetActive(false);
	}
	
}
