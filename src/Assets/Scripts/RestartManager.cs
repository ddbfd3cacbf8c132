/*
 * Keeps a saved pool of restarts under the "restartPref" key in ObscuredPrefs, plus a per-game
 * allowance capped at gameMaxAllowed, and writes both counts into text objects in the current
 * scene. RestartSetter calls SetCurrentGameAmount and UpdateRestartCount each time a scene starts.
 * SpendRestart takes one restart from the allowance and, unless the game is bought, one from the
 * pool, then reloads the level. RewardPlayer and BuyGame add to the pool. When "hasBoughtGame" is
 * 1, the allowance is set to the full cap and the pool is never spent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SceneManagement;

public class RestartManager : MonoBehaviour
{
    /// <summary>
    /// Total restarts left. This class writes it back to "restartPref" each time it changes the
    /// value.
    /// </summary>
    public int restartCount;
    public int startingAmount;
    public int rewardAmount;

    /// <summary>
    /// Restarts still allowed in the current game, never above gameMaxAllowed. SpendRestart counts
    /// it down and stops at 0.
    /// </summary>
    public int currentGameAmount;
    public int gameMaxAllowed;
    public int hasBoughtGame;

    Text restartText;
    Text totalRestartText;

    /// <summary>
    /// The first instance claims this slot and survives scene loads. A later duplicate destroys its
    /// own GameObject.
    /// </summary>
    public static RestartManager instance = null;

    SoundManager sndMan;
    MySceneManager msm;

    public bool inGame;


    void Start ()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
        // These assignments overwrite any values set in the Inspector.
        startingAmount = 30;
        rewardAmount = 10;
        gameMaxAllowed = 3;
        inGame = false;
        UpdateRestartCount();
        SetCurrentGameAmount();
        sndMan = FindObjectOfType<SoundManager>();
        msm = FindObjectOfType<MySceneManager>();
	}

    

    public void SetCurrentGameAmount()
    {
        // Worked example with a cap of 3: a pool of 30 gives 3, a pool of 2 gives 2, and a bought
        // game gives 3 whatever the pool holds.
        if(restartCount >= gameMaxAllowed || ObscuredPrefs.GetInt("hasBoughtGame") == 1)
        {
            currentGameAmount = gameMaxAllowed;
        }else
        {
            currentGameAmount = restartCount;
        }
    }

    public int GetRestartCount()
    {
        int num;

        // On first run the key is missing, so it is seeded with startingAmount (30). Later reads
        // then return the saved value.
        if (ObscuredPrefs.HasKey("restartPref"))
        {
            num = ObscuredPrefs.GetInt("restartPref");
        }
        else
        {
            num = startingAmount;
            ObscuredPrefs.SetInt("restartPref", num);
        }
        return num;
    }

    public void UpdateRestartCount()
    {
        Scene scene = SceneManager.GetActiveScene();
        string sceneName = scene.name;

        // A scene name such as "0-adverts" splits into "0" and "adverts", and "3-7" splits into
        // "3" and "7". Only the part before the dash decides between menu and level.
        string[] levelString = sceneName.Split('-');

        //If sceneName == 0 then we know we're in the ADVERT SCENE or the MENU
        if (levelString[0] == "0") 
        {   
            //If the player has bought the game
            if(ObscuredPrefs.GetInt("hasBoughtGame") == 1)
            {
                //but if NOT in ADVERT SCENE then SET RESTART BUTTON to hide
                if (sceneName != "0-adverts")
                {
                    // Bought players don't get the menu restart button. RestartSetter names the
                    // spawned button "RestartButton" so that this lookup can find it.
                    GameObject.Find("RestartButton")?.SetActive(false);
                }else
                {
                    //Player bought game but IS IN ADVERT SCENE so SET RESTART COUNT & TEXT
                    restartCount = GetRestartCount();

                    restartText = GameObject.Find("RestartText").GetComponent<UnityEngine.UI.Text>();
                    // The "00" format pads to two digits: 7 shows as "07", while 130 still shows
                    // as "130".
                    restartText.text = restartCount.ToString("00");
                }
            }else
            {
                //If the player is in menu set restart count, etc. normally

                restartCount = GetRestartCount();

                restartText = GameObject.Find("RestartText").GetComponent<UnityEngine.UI.Text>();
                restartText.text = restartCount.ToString("00");
            }
            
        }
        else
        {
            // Campaign (1) and time attack (2) show this game's allowance. Players who haven't
            // bought the game also see the pool total.
            if(msm.gameMode == 1 || msm.gameMode == 2)
            {
                //Set restart to current game amount

                restartText = GameObject.Find("RestartText").GetComponent<UnityEngine.UI.Text>();
                restartText.text = currentGameAmount.ToString("00");

                //Unless he's bought the game, also show the total restart count
                if (ObscuredPrefs.GetInt("hasBoughtGame") != 1)
                {
                    totalRestartText = GameObject.Find("TotalRestartText").GetComponent<UnityEngine.UI.Text>();
                    totalRestartText.text = restartCount.ToString("00");
                }
            }
            else if(msm.gameMode == 3)
            {
                //If the user is a trainee, restarts are off.
                restartText = GameObject.Find("RestartText").GetComponent<UnityEngine.UI.Text>();
                // Practice mode (3) blanks the counter and swaps the left icon and click area for
                // the right-hand ones.
                restartText.text = string.Empty;

                GameObject.Find("Canvas/IngameRestartButton/rIcon").gameObject.SetActive(false);
                GameObject.Find("Canvas/IngameRestartButton/rIconRight").gameObject.SetActive(true);

                GameObject.Find("Canvas/IngameRestartButton/Clickable").gameObject.SetActive(false);
                GameObject.Find("Canvas/IngameRestartButton/ClickableRight").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Coroutine, run through StartCoroutine. The icon waits 0.2 s, then shrinks to zero over 1 s.
    /// The reward is applied at about 1.2 s, and the icon grows back between 1.8 s and 2.0 s (a 0.2
    /// s wait plus a 0.4 s tween delay).
    /// </summary>
    public IEnumerator AnimateReward()
    {
        GameObject br = GameObject.Find("Canvas/BigRestart");
        yield return new WaitForSeconds(0.2f);
        LeanTween.scaleX(br, 0.0f, 1.0f).setEase(LeanTweenType.easeInOutSine);
        LeanTween.scaleY(br, 0.0f, 1.0f).setEase(LeanTweenType.easeInOutSine);
        yield return new WaitForSeconds(1.0f);

        // The count changes while the icon is at zero size, so the new number appears as it grows
        // back.
        RewardPlayer();
        
        yield return new WaitForSeconds(0.2f);
        LeanTween.scaleX(br, 1.0f, 0.2f).setEase(LeanTweenType.easeInOutSine).setDelay(0.4f);
        LeanTween.scaleY(br, 1.0f, 0.2f).setEase(LeanTweenType.easeInOutSine).setDelay(0.4f);
    }

    //The in-game restart and the pause menu's replay: spends one restart of this game.
    public void SpendRestart()
    {
        // With no allowance left, nothing happens: neither count changes and the scene is not
        // reloaded. Example: an allowance of 3 and a pool of 30 become 2 and 29.
        if (currentGameAmount > 0)
        {
            currentGameAmount--;
            if (ObscuredPrefs.GetInt("hasBoughtGame") != 1)
            {
                restartCount--;
                ObscuredPrefs.SetInt("restartPref", restartCount);
            }
            // Texts are refreshed before the reload is requested.
            UpdateRestartCount();
            FindObjectOfType<LevelManager>().RestartScene();
        }
    }

    public void RewardPlayer()
    {
        // Example: a pool of 5 becomes 15 with the reward of 10, and is saved at once.
        restartCount += rewardAmount;
        ObscuredPrefs.SetInt("restartPref", restartCount);
        UpdateRestartCount();
    }

    public void BuyGame()
    {
        // The flag is written first, so that UpdateRestartCount below already takes the bought
        // branches.
        ObscuredPrefs.SetInt("hasBoughtGame", 1);

        Scene scene = SceneManager.GetActiveScene();
        string sceneName = scene.name;

        // The pool is set back to startingAmount, whatever it held before.
        restartCount = startingAmount;
        ObscuredPrefs.SetInt("restartPref", restartCount);
        UpdateRestartCount();

        if (sceneName == "0-adverts")
        {
            Text adMessage = GameObject.Find("AdMsg").GetComponent<Text>();
            adMessage.text = "You got the full game!";
        }
        sndMan.PlayGreen();
    }

    
}
