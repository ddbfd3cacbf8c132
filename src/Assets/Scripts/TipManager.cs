using UnityEngine;

public class TipManager : MonoBehaviour {

	//The hole's tip; this object stays active so the tip can be found while hidden.
	public GameObject tip;

	public void EnableTip () {
		tip.SetActive(true);
	}

	public void DisableTip () {
		tip.SetActive(false);
	}
}
