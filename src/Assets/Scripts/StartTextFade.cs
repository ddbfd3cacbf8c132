/*
 * Pulses a Text's alpha in a 3-second loop; alpha runs from -0.1 to 1.2, so the text stays hidden,
 * then fully opaque, briefly at each end.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartTextFade : MonoBehaviour
{

		private Text txt;
		private Color cStart = new Color (1f, 1f, 1f, -0.1f);
		private Color cEnd = new Color (1f, 1f, 1f, 1.2f);
		private float duration = 1.5f;

		void Start ()
		{
				txt = GetComponent<Text> ();
		}

		void Update ()
		{
				float lerp = Mathf.PingPong (Time.time, duration) / duration;
				txt.color = Color.Lerp (cStart, cEnd, lerp);
		}
}
