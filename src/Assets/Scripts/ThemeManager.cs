/*
 * Keeps the player's look choices on one object that survives scene loads. These are a theme
 * number plus separate pattern, ball, trail and splash numbers, each 1-based. Awake reads them
 * from ObscuredPrefs, defaulting to 1, and Start turns them into a sprite and colours from
 * ThemeData. Each Increase or Decrease call moves one number within 1..maxTheme, wrapping round,
 * and saves it at once. These calls change only the numbers and prefs, since currentPattern and
 * the colours are picked only in Start.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ThemeManager : MonoBehaviour
{

		public static ThemeManager instance = null;

		public int maxTheme;
		public int currentTheme;
		public int currentPatternNum;
		public int currentBallNum;
		public int currentTrailNum;
		public int currentSplashNum;

		public Sprite currentPattern;
		public Color currentBall;
		public Color currentTrail;
		public Color currentSplash;
		public Sprite randomUnlockedPattern;

		private ThemeData td;

		void Awake ()
		{
				if (instance == null) {
						instance = this;
				} else if (instance != this) {
						Destroy (gameObject);
				}
				DontDestroyOnLoad (gameObject);

				currentTheme = GetSaved ("currentThemePref");
				currentPatternNum = GetSaved ("currentPatternPref");
				currentBallNum = GetSaved ("currentBallPref");
				currentTrailNum = GetSaved ("currentTrailPref");
				currentSplashNum = GetSaved ("currentSplashPref");
		}

		void Start ()
		{
				//ThemeData has loaded its pieces in Awake: wear the saved choice.
				td = GetComponent<ThemeData> ();
				// Numbers are 1-based, hence the -1; a saved number outside 1..11 throws
				// IndexOutOfRangeException here.
				currentPattern = Patterns () [currentPatternNum - 1];
				currentBall = new Color[] { td.color1, td.color2, td.color3, td.color4, td.color5, td.color6, td.color7, td.color8, td.color9, td.color10, td.color11 } [currentBallNum - 1];
				currentTrail = new Color[] { td.trail1, td.trail2, td.trail3, td.trail4, td.trail5, td.trail6, td.trail7, td.trail8, td.trail9, td.trail10, td.trail11 } [currentTrailNum - 1];
				currentSplash = new Color[] { td.splash1, td.splash2, td.splash3, td.splash4, td.splash5, td.splash6, td.splash7, td.splash8, td.splash9, td.splash10, td.splash11 } [currentSplashNum - 1];
		}

		/// <summary>
		/// Builds a new array on each call in ThemeData's order, so index 0 is pattern1.
		/// </summary>
		Sprite[] Patterns ()
		{
				return new Sprite[] { td.pattern1, td.pattern2, td.pattern3, td.pattern4, td.pattern5, td.pattern6, td.pattern7, td.pattern8, td.pattern9, td.pattern10, td.pattern11 };
		}

		/// <summary>
		/// A missing key gives 1, so a first run starts on the first choice for every part.
		/// </summary>
		int GetSaved (string pref)
		{
				if (ObscuredPrefs.HasKey (pref)) {
						return ObscuredPrefs.GetInt (pref);
				}
				return 1;
		}

		//One theme for each unlocked course.
		public int GetMaxThemes ()
		{
				// Reads UnlockManager's saved unlockedPref: with three courses open this returns
				// 3, and with nothing saved it returns 1.
				return FindObjectOfType<UnlockManager> ().GetUnlockedLevel ();
		}

		public void RandomizePattern ()
		{
				// The int overload of Random.Range excludes its upper bound, so maxTheme 3 picks
				// index 0, 1 or 2, that is pattern1 to pattern3.
				randomUnlockedPattern = Patterns () [Random.Range (0, maxTheme)];
		}

		//One step within the unlocked themes, wrapping round, saved.
		int Step (string pref, int num, int step)
		{
				// Wrapping example with maxTheme 4: num 4 stepped by +1 becomes 1, and num 1
				// stepped by -1 becomes 4. A step of 0 only saves the number, folding a value
				// above maxTheme to 1 or below 1 to maxTheme.
				num += step;
				if (num > maxTheme) {
						num = 1;
				} else if (num < 1) {
						num = maxTheme;
				}
				// Saving right away means the next run's Awake starts from this choice.
				ObscuredPrefs.SetInt (pref, num);
				return num;
		}

		void StepTheme (int step)
		{
				currentTheme = Step ("currentThemePref", currentTheme, step);
				// A step of 0 copies the new theme number into each part and saves it, so changing
				// the theme resets pattern, ball, trail and splash to that theme's own set.
				currentPatternNum = Step ("currentPatternPref", currentTheme, 0);
				currentBallNum = Step ("currentBallPref", currentTheme, 0);
				currentTrailNum = Step ("currentTrailPref", currentTheme, 0);
				currentSplashNum = Step ("currentSplashPref", currentTheme, 0);
		}

		public void IncreaseTheme ()
		{
				StepTheme (1);
		}

		public void DecreaseTheme ()
		{
				StepTheme (-1);
		}

		public void IncreasePattern ()
		{
				currentPatternNum = Step ("currentPatternPref", currentPatternNum, 1);
		}

		public void DecreasePattern ()
		{
				currentPatternNum = Step ("currentPatternPref", currentPatternNum, -1);
		}

		public void IncreaseBall ()
		{
				currentBallNum = Step ("currentBallPref", currentBallNum, 1);
		}

		public void DecreaseBall ()
		{
				currentBallNum = Step ("currentBallPref", currentBallNum, -1);
		}

		public void IncreaseTrail ()
		{
				currentTrailNum = Step ("currentTrailPref", currentTrailNum, 1);
		}

		public void DecreaseTrail ()
		{
				currentTrailNum = Step ("currentTrailPref", currentTrailNum, -1);
		}

		public void IncreaseSplash ()
		{
				currentSplashNum = Step ("currentSplashPref", currentSplashNum, 1);
		}

		public void DecreaseSplash ()
		{
				currentSplashNum = Step ("currentSplashPref", currentSplashNum, -1);
		}
}
