/*
 * Keeps one persistent object that controls Time.timeScale. Normal play runs at 1, practice runs
 * at a slow (0.33) or full (1) speed that the player chooses and ObscuredPrefs saves, and StopTime
 * freezes play. currentSpeed records the mode: 0 stopped, 1 slow practice, 2 full speed. The
 * practice-speed button icon is opaque for slow and partly transparent for full.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class GameTimeManager : MonoBehaviour {

    public static GameTimeManager instance = null;

    private float lowSpeed = 0.33f;
    private float highSpeed = 1f;
    private float practiceSpeed;
    public int currentSpeed;
    public int practiceSpeedPref;
    GameObject btn;
    PauseController pauCon;

    /// <summary>
    /// An alpha of 150/255, about 59 percent opaque, marks the full-speed state on the icon.
    /// </summary>
    private Color faded = new Color(1f, 1f, 1f, 150f / 255f);
    private Color full = new Color(1f, 1f, 1f, 1f);


    void Awake () {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
        EnableNormalSpeed();
    }

    public void EnableNormalSpeed()
    {
        Time.timeScale = 1f;
        currentSpeed = 2;
    }

    public void EnablePracticeSpeed()
    {
        if (ObscuredPrefs.HasKey("practiceSpeedPref")) {
            practiceSpeedPref = ObscuredPrefs.GetInt("practiceSpeedPref");
        } else {
            // With no saved choice, practice starts at slow speed.
            practiceSpeedPref = 1;
        }

        currentSpeed = practiceSpeedPref;
        SetPracticeSpeed();
        Time.timeScale = practiceSpeed;
    }

    /// <summary>
    /// Needs Canvas/PracticeSpeedButton/pracIcon in the loaded scene; a currentSpeed other than 1
    /// or 2 keeps the previous practiceSpeed. The chosen speed is saved so the next practice
    /// session starts at it.
    /// </summary>
    void SetPracticeSpeed()
    {
        if (currentSpeed == 1)
        {
            practiceSpeed = lowSpeed;

            //button graphic
            btn = GameObject.Find("Canvas/PracticeSpeedButton/pracIcon");
            btn.GetComponent<UnityEngine.UI.Image>().color = full;
        }
        else if (currentSpeed == 2)
        {
            practiceSpeed = highSpeed;

            //button graphic
            btn = GameObject.Find("Canvas/PracticeSpeedButton/pracIcon");
            btn.GetComponent<UnityEngine.UI.Image>().color = faded;
        }
        Time.timeScale = practiceSpeed;
        ObscuredPrefs.SetInt("practiceSpeedPref", currentSpeed);
    }

    public void StopTime()
    {
        Time.timeScale = 0f;
        currentSpeed = 0;
    }

    public void ChangePracticeTime()
    {
        pauCon = FindObjectOfType <PauseController>();
        if (pauCon.isPaused)
        {
            // While paused, the saved choice is the starting point for the toggle.
            currentSpeed = ObscuredPrefs.GetInt("practiceSpeedPref");
        }
        currentSpeed = currentSpeed + 1;
        if (currentSpeed > 2) //this will essentially round to a max of 2 currentSpeed
        {
            // Cycles 1 to 2 to 1; for example, a saved 2 while paused becomes 3 and wraps to 1.
            currentSpeed = 1;
        }
        practiceSpeed = currentSpeed;

        pauCon = FindObjectOfType<PauseController>();
        if (pauCon.isPaused == false)
        {
            SetPracticeSpeed();
        }
        else if (pauCon.isPaused)
        {
            // While paused, only the icon and the saved preference change; timeScale is left alone
            // so the pause is not undone.
            if (currentSpeed == 1)
            {
                practiceSpeed = lowSpeed;
                GameObject.Find("Canvas/PracticeSpeedButton/pracIcon").GetComponent<UnityEngine.UI.Image>().color = full;
            }
            else if (currentSpeed == 2)
            {
                practiceSpeed = highSpeed;
                GameObject.Find("Canvas/PracticeSpeedButton/pracIcon").GetComponent<UnityEngine.UI.Image>().color = faded;
            }
            ObscuredPrefs.SetInt("practiceSpeedPref", currentSpeed);
        }
    }
}
