/*
 * Holds the eleven numbered theme sets that ThemeController reads by index; each set is a pattern
 * sprite plus ball, trail and splash colors. Awake fills every field from code, so values set in
 * the inspector are replaced. It first sets ThemeManager.maxTheme from GetMaxThemes, then loads
 * the sprites from Resources and builds the colors. Unity runs this Awake before the Start methods
 * of objects present at scene load, so the fields are ready when ThemeController's Start reads
 * them.
 */
using UnityEngine;

public class ThemeData : MonoBehaviour
{
		public Sprite pattern1;
		public Sprite pattern2;
		public Sprite pattern3;
		public Sprite pattern4;
		public Sprite pattern5;
		public Sprite pattern6;
		public Sprite pattern7;
		public Sprite pattern8;
		public Sprite pattern9;
		public Sprite pattern10;
		public Sprite pattern11;

		public Color color1;
		public Color color2;
		public Color color3;
		public Color color4;
		public Color color5;
		public Color color6;
		public Color color7;
		public Color color8;
		public Color color9;
		public Color color10;
		public Color color11;

		public Color trail1;
		public Color trail2;
		public Color trail3;
		public Color trail4;
		public Color trail5;
		public Color trail6;
		public Color trail7;
		public Color trail8;
		public Color trail9;
		public Color trail10;
		public Color trail11;

		public Color splash1;
		public Color splash2;
		public Color splash3;
		public Color splash4;
		public Color splash5;
		public Color splash6;
		public Color splash7;
		public Color splash8;
		public Color splash9;
		public Color splash10;
		public Color splash11;

		private ThemeManager tm;

		
		void Awake ()
		{
				// Requires a ThemeManager in the loaded scenes; otherwise FindObjectOfType returns
				// null and the next line throws.
				tm = FindObjectOfType (typeof(ThemeManager)) as ThemeManager;
				tm.maxTheme = tm.GetMaxThemes ();
				//Patterns
				pattern1 = Resources.Load<Sprite> ("patterns/solid");
				// Resources.Load returns null for a missing path, and UpdatePattern would then
				// assign that null to the Image.
				pattern2 = Resources.Load<Sprite> ("patterns/halves");
				pattern3 = Resources.Load<Sprite> ("patterns/heart");
				pattern4 = Resources.Load<Sprite> ("patterns/lifebuoy");
				pattern5 = Resources.Load<Sprite> ("patterns/moebius");
				pattern6 = Resources.Load<Sprite> ("patterns/paw");
				pattern7 = Resources.Load<Sprite> ("patterns/doubled");
				pattern8 = Resources.Load<Sprite> ("patterns/eightball");
				pattern9 = Resources.Load<Sprite> ("patterns/roundstar");
				pattern10 = Resources.Load<Sprite> ("patterns/dollar");
				pattern11 = Resources.Load<Sprite> ("patterns/lightning");
				//Colors
				color1 = new Color (1f, 0.85490197f, 0.2901961f, 1f);
				// Color channels are given in the 0 to 1 range, with full alpha.
				color2 = new Color (0.2901961f, 1f, 1f, 1f);
				color3 = new Color (1f, 0.5294118f, 0.84313726f, 1f);
				color4 = new Color (1f, 1f, 1f, 1f);
				color5 = new Color (0.2627451f, 1f, 0.31764707f, 1f);
				color6 = new Color (0.627451f, 0.5764706f, 0.9764706f, 1f);
				color7 = new Color (1f, 0.6509804f, 0.2901961f, 1f);
				color8 = new Color (0.2627451f, 1f, 0.7411765f, 1f);
				color9 = new Color (1f, 0.3529412f, 0.3529412f, 1f);
				color10 = new Color (0.7607843f, 0.99215686f, 0.32156864f, 1f);
				color11 = new Color (0.21568628f, 0.3529412f, 0.3529412f, 1f);
				//Trails
				trail1 = new Color (0.99215686f, 1f, 0.58431375f, 1f);
				// Trail color n pairs with ball color n when a whole theme is applied.
				trail2 = new Color (0.6509804f, 1f, 1f, 1f);
				trail3 = new Color (1f, 0.6784314f, 0.9254902f, 1f);
				trail4 = new Color (0.9411765f, 0.9411765f, 0.9411765f, 1f);
				trail5 = new Color (0.54901963f, 1f, 0.58431375f, 1f);
				trail6 = new Color (0.6509804f, 0.6039216f, 0.9764706f, 1f);
				trail7 = new Color (1f, 0.8235294f, 0.6431373f, 1f);
				trail8 = new Color (0.627451f, 1f, 0.87058824f, 1f);
				trail9 = new Color (1f, 0.53333336f, 0.53333336f, 1f);
				trail10 = new Color (0.87058824f, 0.99215686f, 0.6392157f, 1f);
				trail11 = new Color (0.27450982f, 0.3529412f, 0.3529412f, 1f);
				//Splashes
				splash1 = color1;
				// Splash colors are copied from the ball colors, so changing colorN above also
				// changes splashN. Color is a struct, so a later change to one field does not
				// affect the other.
				splash2 = color2;
				splash3 = color3;
				splash4 = color4;
				splash5 = color5;
				splash6 = color6;
				splash7 = color7;
				splash8 = color8;
				splash9 = color9;
				splash10 = color10;
				splash11 = color11;
		}
}
