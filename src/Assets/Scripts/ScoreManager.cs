/*
 * Sets up the current hole's scoring state when the scene starts, according to
 * MySceneManager.gameMode. Campaign (1) reads the hole's par from a per-hole pref. Time attack (2)
 * reads the saved best time and gives TimeManager its value in hundredths. Practice (3) takes par
 * from the scene name through GetHolePar and shows the practice perfect count. score, parScore and
 * bestTime are public, and ResultController reads them to build the end-of-hole verdict.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

public class ScoreManager : MonoBehaviour
{
	MySceneManager msm;
	
    TimeManager timMan;
	PracticeManager pracMan;

    Text parText;
    public Text perfectsText;

    /// <summary>
    /// The hole's current score. ResultController compares it with parScore.
    /// </summary>
    public int score;
    public int parScore;
    /// <summary>
    /// Read from "currentHolePref". Values 1 to 9 choose which par or best-time key is loaded.
    /// </summary>
    public int currentHole;
    /// <summary>
    /// Saved best time in seconds for this hole in time attack. ResultController converts it to
    /// hundredths.
    /// </summary>
    public float bestTime;

    /// <summary>
    /// Same as myGold but with alpha 150/255, about 0.59.
    /// </summary>
    public Color fadedGold = new Color(1.0f, 0.8549019607843137f, 0.2901960784313726f, 0.5882352941176471f);
    public Color myGold = new Color(1.0f, 0.8549019607843137f, 0.2901960784313726f, 1.0f);

    // Use this for initialization
    void Start()
    {
        msm = FindObjectOfType<MySceneManager>();
        timMan = FindObjectOfType<TimeManager>();

        // In campaign and time attack, the hole number comes from this pref, not from the scene
        // name.
        currentHole = ObscuredPrefs.GetInt("currentHolePref");

        //If campaign
        if (msm.gameMode == 1)
        {
            if (currentHole == 1)
            {
                // If currentHole is outside 1 to 9, no branch matches and parScore keeps its
                // previous value.
                parScore = ObscuredPrefs.GetInt("par1Pref");
            }
            else if (currentHole == 2)
            {
                parScore = ObscuredPrefs.GetInt("par2Pref");
            }
            else if (currentHole == 3)
            {
                parScore = ObscuredPrefs.GetInt("par3Pref");
            }
            else if (currentHole == 4)
            {
                parScore = ObscuredPrefs.GetInt("par4Pref");
            }
            else if (currentHole == 5)
            {
                parScore = ObscuredPrefs.GetInt("par5Pref");
            }
            else if (currentHole == 6)
            {
                parScore = ObscuredPrefs.GetInt("par6Pref");
            }
            else if (currentHole == 7)
            {
                parScore = ObscuredPrefs.GetInt("par7Pref");
            }
            else if (currentHole == 8)
            {
                parScore = ObscuredPrefs.GetInt("par8Pref");
            }
            else if (currentHole == 9)
            {
                parScore = ObscuredPrefs.GetInt("par9Pref");
            }
            parText = GameObject.Find("Canvas/ParUI").GetComponent<Text>();
            // The par shown on screen is the value just read, so the display and ResultController
            // agree.
            parText.text = parScore.ToString();
        }else if (msm.gameMode == 2)
        {
            //If time attack
            if (currentHole == 1)
            {
                // Each hole keeps its own best-time key, "bestTime1Pref" to "bestTime9Pref".
                bestTime = ObscuredPrefs.GetFloat("bestTime1Pref");
            }
            else if (currentHole == 2)
            {
                bestTime = ObscuredPrefs.GetFloat("bestTime2Pref");
            }
            else if (currentHole == 3)
            {
                bestTime = ObscuredPrefs.GetFloat("bestTime3Pref");
            }
            else if (currentHole == 4)
            {
                bestTime = ObscuredPrefs.GetFloat("bestTime4Pref");
            }
            else if (currentHole == 5)
            {
                bestTime = ObscuredPrefs.GetFloat("bestTime5Pref");
            }
            else if (currentHole == 6)
            {
                bestTime = ObscuredPrefs.GetFloat("bestTime6Pref");
            }
            else if (currentHole == 7)
            {
                bestTime = ObscuredPrefs.GetFloat("bestTime7Pref");
            }
            else if (currentHole == 8)
            {
                bestTime = ObscuredPrefs.GetFloat("bestTime8Pref");
            }
            else if (currentHole == 9)
            {
                bestTime = ObscuredPrefs.GetFloat("bestTime9Pref");
            }

            // ResultController treats a startingBest of 0 as "no earlier best" and then shows the
            // plain level time.
            timMan.startingBest = timMan.FloatTimeToHundreths(bestTime);

        }
        else if (msm.gameMode == 3)
        {
            //If practice mode, get par from function & increment perfects.
            Scene scene = SceneManager.GetActiveScene();
            string sceneName = scene.name;

            // Practice par comes from the scene name through GetHolePar, not from prefs.
            parScore = GetHolePar(sceneName);

            parText = GameObject.Find("Canvas/ParUI").GetComponent<Text>();
            parText.text = parScore.ToString();

			pracMan = FindObjectOfType<PracticeManager>();
			
			perfectsText = GameObject.Find("Canvas/PerfectsUI").GetComponent<Text>();
			
			// A perfect count of zero shows as blank rather than "0".
			if(pracMan.perfectCount == 0)
			{
				perfectsText.text = string.Empty;
			}else
			{
				perfectsText.text = pracMan.perfectCount.ToString();
			}
		}
    }

    //This grabs the par for the hole based upon the scene's name.
    public int GetHolePar(string sceneName)
    {
        // Matches the exact "course-hole" scene name, for courses 1 to 11 and holes 1 to 9, and
        // returns par 2 or 3. Example: "1-7" returns 3. Any other name, such as "3-10" or
        // "0-courses", falls through to 0. Course 1 has one par 3 (hole 7), so its par totals 19.
        if (sceneName == "1-1")
        {
            return 2;
        }
        else if (sceneName == "1-2")
        {
            return 2;
        }
        else if (sceneName == "1-3")
        {
            return 2;
        }
        else if (sceneName == "1-4")
        {
            return 2;
        }
        else if (sceneName == "1-5")
        {
            return 2;
        }
        else if (sceneName == "1-6")
        {
            return 2;
        }
        else if (sceneName == "1-7")
        {
            return 3;
        }
        else if (sceneName == "1-8")
        {
            return 2;
        }
        else if (sceneName == "1-9")
        {
            return 2;
        }
        else if (sceneName == "2-1")
        {
            // Course 2 has par 3 on holes 6 and 8, for a total of 20.
            return 2;
        }
        else if (sceneName == "2-2")
        {
            return 2;
        }
        else if (sceneName == "2-3")
        {
            return 2;
        }
        else if (sceneName == "2-4")
        {
            return 2;
        }
        else if (sceneName == "2-5")
        {
            return 2;
        }
        else if (sceneName == "2-6")
        {
            return 3;
        }
        else if (sceneName == "2-7")
        {
            return 2;
        }
        else if (sceneName == "2-8")
        {
            return 3;
        }
        else if (sceneName == "2-9")
        {
            return 2;
        }
        else if (sceneName == "3-1")
        {
            // Course 3 has par 3 on holes 1, 6 and 9, for a total of 21.
            return 3;
        }
        else if (sceneName == "3-2")
        {
            return 2;
        }
        else if (sceneName == "3-3")
        {
            return 2;
        }
        else if (sceneName == "3-4")
        {
            return 2;
        }
        else if (sceneName == "3-5")
        {
            return 2;
        }
        else if (sceneName == "3-6")
        {
            return 3;
        }
        else if (sceneName == "3-7")
        {
            return 2;
        }
        else if (sceneName == "3-8")
        {
            return 2;
        }
        else if (sceneName == "3-9")
        {
            return 3;
        }
        else if (sceneName == "4-1")
        {
            // Course 4 has par 3 on holes 6 and 9, for a total of 20.
            return 2;
        }
        else if (sceneName == "4-2")
        {
            return 2;
        }
        else if (sceneName == "4-3")
        {
            return 2;
        }
        else if (sceneName == "4-4")
        {
            return 2;
        }
        else if (sceneName == "4-5")
        {
            return 2;
        }
        else if (sceneName == "4-6")
        {
            return 3;
        }
        else if (sceneName == "4-7")
        {
            return 2;
        }
        else if (sceneName == "4-8")
        {
            return 2;
        }
        else if (sceneName == "4-9")
        {
            return 3;
        }
        else if (sceneName == "5-1")
        {
            // Course 5 has par 3 on holes 2, 5, 8 and 9, for a total of 22.
            return 2;
        }
        else if (sceneName == "5-2")
        {
            return 3;
        }
        else if (sceneName == "5-3")
        {
            return 2;
        }
        else if (sceneName == "5-4")
        {
            return 2;
        }
        else if (sceneName == "5-5")
        {
            return 3;
        }
        else if (sceneName == "5-6")
        {
            return 2;
        }
        else if (sceneName == "5-7")
        {
            return 2;
        }
        else if (sceneName == "5-8")
        {
            return 3;
        }
        else if (sceneName == "5-9")
        {
            return 3;
        }
        else if (sceneName == "6-1")
        {
            // Course 6 has par 3 on holes 8 and 9, for a total of 20.
            return 2;
        }
        else if (sceneName == "6-2")
        {
            return 2;
        }
        else if (sceneName == "6-3")
        {
            return 2;
        }
        else if (sceneName == "6-4")
        {
            return 2;
        }
        else if (sceneName == "6-5")
        {
            return 2;
        }
        else if (sceneName == "6-6")
        {
            return 2;
        }
        else if (sceneName == "6-7")
        {
            return 2;
        }
        else if (sceneName == "6-8")
        {
            return 3;
        }
        else if (sceneName == "6-9")
        {
            return 3;
        }
        else if (sceneName == "7-1")
        {
            // Course 7 has the same layout as course 6: par 3 on holes 8 and 9, for a total of 20.
            return 2;
        }
        else if (sceneName == "7-2")
        {
            return 2;
        }
        else if (sceneName == "7-3")
        {
            return 2;
        }
        else if (sceneName == "7-4")
        {
            return 2;
        }
        else if (sceneName == "7-5")
        {
            return 2;
        }
        else if (sceneName == "7-6")
        {
            return 2;
        }
        else if (sceneName == "7-7")
        {
            return 2;
        }
        else if (sceneName == "7-8")
        {
            return 3;
        }
        else if (sceneName == "7-9")
        {
            return 3;
        }
        else if (sceneName == "8-1")
        {
            // Course 8 has par 3 on holes 2, 3 and 9, for a total of 21.
            return 2;
        }
        else if (sceneName == "8-2")
        {
            return 3;
        }
        else if (sceneName == "8-3")
        {
            return 3;
        }
        else if (sceneName == "8-4")
        {
            return 2;
        }
        else if (sceneName == "8-5")
        {
            return 2;
        }
        else if (sceneName == "8-6")
        {
            return 2;
        }
        else if (sceneName == "8-7")
        {
            return 2;
        }
        else if (sceneName == "8-8")
        {
            return 2;
        }
        else if (sceneName == "8-9")
        {
            return 3;
        }
        else if (sceneName == "9-1")
        {
            // Course 9 has the most par-3 holes: holes 1, 4, 5, 8 and 9, for a total of 23.
            return 3;
        }
        else if (sceneName == "9-2")
        {
            return 2;
        }
        else if (sceneName == "9-3")
        {
            return 2;
        }
        else if (sceneName == "9-4")
        {
            return 3;
        }
        else if (sceneName == "9-5")
        {
            return 3;
        }
        else if (sceneName == "9-6")
        {
            return 2;
        }
        else if (sceneName == "9-7")
        {
            return 2;
        }
        else if (sceneName == "9-8")
        {
            return 3;
        }
        else if (sceneName == "9-9")
        {
            return 3;
        }
        else if (sceneName == "10-1")
        {
            // Course 10 has par 3 on holes 4, 5, 8 and 9, for a total of 22.
            return 2;
        }
        else if (sceneName == "10-2")
        {
            return 2;
        }
        else if (sceneName == "10-3")
        {
            return 2;
        }
        else if (sceneName == "10-4")
        {
            return 3;
        }
        else if (sceneName == "10-5")
        {
            return 3;
        }
        else if (sceneName == "10-6")
        {
            return 2;
        }
        else if (sceneName == "10-7")
        {
            return 2;
        }
        else if (sceneName == "10-8")
        {
            return 3;
        }
        else if (sceneName == "10-9")
        {
            return 3;
        }
        else if (sceneName == "11-1")
        {
            // Course 11 has par 3 on holes 2, 6, 8 and 9, for a total of 22.
            return 2;
        }
        else if (sceneName == "11-2")
        {
            return 3;
        }
        else if (sceneName == "11-3")
        {
            return 2;
        }
        else if (sceneName == "11-4")
        {
            return 2;
        }
        else if (sceneName == "11-5")
        {
            return 2;
        }
        else if (sceneName == "11-6")
        {
            return 3;
        }
        else if (sceneName == "11-7")
        {
            return 2;
        }
        else if (sceneName == "11-8")
        {
            return 3;
        }
        else if (sceneName == "11-9")
        {
            return 3;
        }else
        {
            // A par of 0 for an unknown scene makes ResultController show any score above 1 as "+"
            // plus the whole score. For example, 2 shows as "+2".
            return 0;
        }
    }
}
