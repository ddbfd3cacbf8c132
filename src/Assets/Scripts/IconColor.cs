/*
 * Tints this object's Image with the camera background colour once, at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconColor : MonoBehaviour {

	private Camera cam;
	private Image icon;

	private void Start () {
		cam = FindObjectOfType<Camera>();
		icon = GetComponent<Image>();

		icon.color = cam.backgroundColor;
	}
}
