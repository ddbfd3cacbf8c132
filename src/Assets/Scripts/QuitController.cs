/*
 * Runs a two-step quit button. Start shrinks the button, dims its icon, and builds a hidden
 * YesQuit menu under the canvas. The first press lights the icon and slides the menu into view; a
 * second press removes the menu and builds a new hidden one. Quit plays a click and closes the
 * application.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuitController : MonoBehaviour {

	SoundManager sndMan;
	GameObject yq;
	bool isPressed;

	GameObject qBtn;
	Image qIcon;
	Canvas canvas;

	void Start(){
		isPressed = false;

		sndMan = FindObjectOfType<SoundManager>();

		qBtn = GameObject.Find("Canvas/QuitButton");

		RectTransform myRect = qBtn.GetComponent<RectTransform>();
		myRect.sizeDelta = new Vector2(120, 120);

		qIcon = GameObject.Find("Canvas/QuitButton/qIcon").GetComponent<Image>();
		qIcon.color = new Color(1, 1, 1, 100/255f);

		canvas = FindObjectOfType<Canvas>();

		MakeQuitMenu();
	}


	public void QuitMenu(){
		if(isPressed == false){
			qIcon.color = new Color(1, 1, 1, 1);
			sndMan.PlayClick();
			isPressed = true;
			// The slide ignores the time scale, so it still plays while the game is paused.
			LeanTween.move(yq, new Vector3(yq.transform.position.x + 250, yq.transform.position.y, yq.transform.position.z), 0.4f).setEase(LeanTweenType.easeOutBack).setIgnoreTimeScale(true);
		} else {
			sndMan.PlayClick();
			isPressed = false;
			qIcon.color = new Color(1, 1, 1, 100/255f);
			Destroy(yq);
			MakeQuitMenu();
		}
	}

	public void Quit(){
		sndMan.PlayClick();
		Application.Quit();
	}

	/// <summary>
	/// The menu is placed 250 units to the left of this button, so the 250-unit slide in QuitMenu
	/// brings it level with it.
	/// </summary>
	void MakeQuitMenu(){
		yq = (GameObject)Instantiate(Resources.Load("YesQuit"));
		yq.transform.SetParent(canvas.transform, false);
        yq.transform.position = new Vector3(transform.position.x - 250, transform.position.y - 175, transform.position.z);
        yq.transform.rotation = transform.rotation;
	}
}
