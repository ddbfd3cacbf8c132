/*
 * Shows its game object on Start and exposes public methods to show or hide it.
 */
using UnityEngine;

public class LevelGUIController : MonoBehaviour 
{
	private void Start ()
	{
		enableObject();
	}
	
	public void enableObject ()
	{
		gameObject.SetActive(true);
	}
	
	public void disableObject ()
	{
		gameObject.SetActive(false);
	}
}
