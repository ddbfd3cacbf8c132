/*
 * Drives the theme customization screen. It shows the current pattern sprite and the ball, trail
 * and splash colors on four UI Images, and buttons step each choice up or down. Every button
 * handler plays a click, asks ThemeManager to change its index, then refreshes only the affected
 * image. Each refresh maps the manager's 1 to 11 index onto the matching ThemeData field and
 * writes the shown sprite or color back to the manager, so ThemeManager holds what is on screen.
 * ThemeData fills its fields in Awake, which Unity runs before this Start for objects present at
 * scene load.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThemeController : MonoBehaviour
{

		private ThemeManager theMan;
		private ThemeData td;
		private SoundManager sndMan;
		/// <summary>
		/// These four images are public, but Start overwrites them with lookups by hierarchy path,
		/// so values set in the inspector do not survive.
		/// </summary>
		public Image thePattern;
		public Image theBall;
		public Image theTrail;
		public Image theSplash;
	
		void Start ()
		{
				theMan = FindObjectOfType (typeof(ThemeManager)) as ThemeManager;
				td = FindObjectOfType (typeof(ThemeData)) as ThemeData;
				sndMan = FindObjectOfType (typeof(SoundManager)) as SoundManager;
				// These paths must match the Canvas hierarchy exactly; a missing object makes Find
				// return null and the GetComponent call throw.
				thePattern = GameObject.Find ("Canvas/Pattern/PatternSprite").GetComponent<Image> ();
				theBall = GameObject.Find ("Canvas/Color/ColorSprite").GetComponent<Image> ();
				theTrail = GameObject.Find ("Canvas/Trail/TrailSprite").GetComponent<Image> ();
				theSplash = GameObject.Find ("Canvas/Splash/SplashSprite").GetComponent<Image> ();
				// UpdateTheme runs first and sets all four images from the theme number. The four
				// part updates then overwrite each image from its own index, so the per-part
				// choices decide what is shown at startup.
				UpdateTheme ();
				UpdatePattern ();
				UpdateBall ();
				UpdateTrail ();
				UpdateSplash ();
		}

		public void IncreasePattern ()
		{
				// Every handler follows these same three steps; the refresh must come after the
				// manager call so it reads the new index.
				sndMan.PlayClick ();
				theMan.IncreasePattern ();
				UpdatePattern ();
		}

		public void DecreasePattern ()
		{
				sndMan.PlayClick ();
				theMan.DecreasePattern ();
				UpdatePattern ();
		}

		public void IncreaseBall ()
		{
				sndMan.PlayClick ();
				theMan.IncreaseBall ();
				UpdateBall ();
		}

		public void DecreaseBall ()
		{
				sndMan.PlayClick ();
				theMan.DecreaseBall ();
				UpdateBall ();
		}

		public void IncreaseTrail ()
		{
				sndMan.PlayClick ();
				theMan.IncreaseTrail ();
				UpdateTrail ();
		}

		public void DecreaseTrail ()
		{
				sndMan.PlayClick ();
				theMan.DecreaseTrail ();
				UpdateTrail ();
		}

		public void IncreaseSplash ()
		{
				sndMan.PlayClick ();
				theMan.IncreaseSplash ();
				UpdateSplash ();
		}

		public void DecreaseSplash ()
		{
				sndMan.PlayClick ();
				theMan.DecreaseSplash ();
				UpdateSplash ();
		}

		public void IncreaseTheme ()
		{
				sndMan.PlayClick ();
				theMan.IncreaseTheme ();
				UpdateTheme ();
		}

		public void DecreaseTheme ()
		{
				sndMan.PlayClick ();
				theMan.DecreaseTheme ();
				UpdateTheme ();
		}

		private void UpdatePattern ()
		{
				// Example: currentPatternNum 4 shows td.pattern4. An index outside 1 to 11 matches
				// no branch, so the previous sprite stays and is written back unchanged.
				int num = theMan.currentPatternNum;
				if (num == 1) {
						thePattern.sprite = td.pattern1;
				} else if (num == 2) {
						thePattern.sprite = td.pattern2;
				} else if (num == 3) {
						thePattern.sprite = td.pattern3;
				} else if (num == 4) {
						thePattern.sprite = td.pattern4;
				} else if (num == 5) {
						thePattern.sprite = td.pattern5;
				} else if (num == 6) {
						thePattern.sprite = td.pattern6;
				} else if (num == 7) {
						thePattern.sprite = td.pattern7;
				} else if (num == 8) {
						thePattern.sprite = td.pattern8;
				} else if (num == 9) {
						thePattern.sprite = td.pattern9;
				} else if (num == 10) {
						thePattern.sprite = td.pattern10;
				} else if (num == 11) {
						thePattern.sprite = td.pattern11;
				}
				// It is the displayed sprite, not the index, that gets stored on the manager here.
				theMan.currentPattern = thePattern.sprite;
		}

		private void UpdateBall ()
		{
				// Same mapping as UpdatePattern but for colors: currentBallNum 3 tints the ball
				// with td.color3.
				int num = theMan.currentBallNum;
				if (num == 1) {
						theBall.color = td.color1;
				} else if (num == 2) {
						theBall.color = td.color2;
				} else if (num == 3) {
						theBall.color = td.color3;
				} else if (num == 4) {
						theBall.color = td.color4;
				} else if (num == 5) {
						theBall.color = td.color5;
				} else if (num == 6) {
						theBall.color = td.color6;
				} else if (num == 7) {
						theBall.color = td.color7;
				} else if (num == 8) {
						theBall.color = td.color8;
				} else if (num == 9) {
						theBall.color = td.color9;
				} else if (num == 10) {
						theBall.color = td.color10;
				} else if (num == 11) {
						theBall.color = td.color11;
				}
				theMan.currentBall = theBall.color;
		}

		private void UpdateTrail ()
		{
				// Trail colors come from td.trail1 to td.trail11, using the same 1 to 11 index.
				int num = theMan.currentTrailNum;
				if (num == 1) {
						theTrail.color = td.trail1;
				} else if (num == 2) {
						theTrail.color = td.trail2;
				} else if (num == 3) {
						theTrail.color = td.trail3;
				} else if (num == 4) {
						theTrail.color = td.trail4;
				} else if (num == 5) {
						theTrail.color = td.trail5;
				} else if (num == 6) {
						theTrail.color = td.trail6;
				} else if (num == 7) {
						theTrail.color = td.trail7;
				} else if (num == 8) {
						theTrail.color = td.trail8;
				} else if (num == 9) {
						theTrail.color = td.trail9;
				} else if (num == 10) {
						theTrail.color = td.trail10;
				} else if (num == 11) {
						theTrail.color = td.trail11;
				}
				theMan.currentTrail = theTrail.color;
		}

		private void UpdateSplash ()
		{
				// Splash colors are copies of the ball colors in ThemeData, so equal splash and
				// ball indexes give the same tint.
				int num = theMan.currentSplashNum;
				if (num == 1) {
						theSplash.color = td.splash1;
				} else if (num == 2) {
						theSplash.color = td.splash2;
				} else if (num == 3) {
						theSplash.color = td.splash3;
				} else if (num == 4) {
						theSplash.color = td.splash4;
				} else if (num == 5) {
						theSplash.color = td.splash5;
				} else if (num == 6) {
						theSplash.color = td.splash6;
				} else if (num == 7) {
						theSplash.color = td.splash7;
				} else if (num == 8) {
						theSplash.color = td.splash8;
				} else if (num == 9) {
						theSplash.color = td.splash9;
				} else if (num == 10) {
						theSplash.color = td.splash10;
				} else if (num == 11) {
						theSplash.color = td.splash11;
				}
				theMan.currentSplash = theSplash.color;
		}

		/// <summary>
		/// Sets all four parts from one number, so a theme is a matching set: theme 2 gives
		/// pattern2, color2, trail2 and splash2.
		/// </summary>
		private void UpdateTheme ()
		{
				// Reads currentTheme rather than the per-part indexes, and changes none of those
				// indexes itself.
				int num = theMan.currentTheme;
				if (num == 1) {
						thePattern.sprite = td.pattern1;
						theBall.color = td.color1;
						theTrail.color = td.trail1;
						theSplash.color = td.splash1;
				} else if (num == 2) {
						thePattern.sprite = td.pattern2;
						theBall.color = td.color2;
						theTrail.color = td.trail2;
						theSplash.color = td.splash2;
				} else if (num == 3) {
						thePattern.sprite = td.pattern3;
						theBall.color = td.color3;
						theTrail.color = td.trail3;
						theSplash.color = td.splash3;
				} else if (num == 4) {
						thePattern.sprite = td.pattern4;
						theBall.color = td.color4;
						theTrail.color = td.trail4;
						theSplash.color = td.splash4;
				} else if (num == 5) {
						thePattern.sprite = td.pattern5;
						theBall.color = td.color5;
						theTrail.color = td.trail5;
						theSplash.color = td.splash5;
				} else if (num == 6) {
						thePattern.sprite = td.pattern6;
						theBall.color = td.color6;
						theTrail.color = td.trail6;
						theSplash.color = td.splash6;
				} else if (num == 7) {
						thePattern.sprite = td.pattern7;
						theBall.color = td.color7;
						theTrail.color = td.trail7;
						theSplash.color = td.splash7;
				} else if (num == 8) {
						thePattern.sprite = td.pattern8;
						theBall.color = td.color8;
						theTrail.color = td.trail8;
						theSplash.color = td.splash8;
				} else if (num == 9) {
						thePattern.sprite = td.pattern9;
						theBall.color = td.color9;
						theTrail.color = td.trail9;
						theSplash.color = td.splash9;
				} else if (num == 10) {
						thePattern.sprite = td.pattern10;
						theBall.color = td.color10;
						theTrail.color = td.trail10;
						theSplash.color = td.splash10;
				} else if (num == 11) {
						thePattern.sprite = td.pattern11;
						theBall.color = td.color11;
						theTrail.color = td.trail11;
						theSplash.color = td.splash11;
				}
				// All four displayed values are written back, replacing whatever single-part
				// values the manager last stored.
				theMan.currentPattern = thePattern.sprite;
				theMan.currentBall = theBall.color;
				theMan.currentTrail = theTrail.color;
				theMan.currentSplash = theSplash.color;
		}
}
