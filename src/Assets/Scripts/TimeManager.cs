/*
 * Times the current hole. Update adds frame time while LevelManager reports the level incomplete,
 * and shows it on Canvas/TimerUI as rounded hundredths formatted by
 * CourseSelectController.HundsToString.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour
{
    LevelManager lm;

    public Text timerText;
    public float levelTime;
    public int startingBest;
    public string formattedTime;

    void Start()
    {
        lm = FindObjectOfType<LevelManager>();
        timerText = GameObject.Find("Canvas/TimerUI").GetComponent<Text>();
        // Must follow the Find above, since Reset writes to timerText.
        Reset();
    }

    // The clock runs while the hole is played and stops once the target is hit.
    void Update()
    {
        if (!lm.levelComplete)
        {
            // Time.deltaTime is scaled, so a timeScale of 0 freezes the clock.
            levelTime += Time.deltaTime;
            timerText.text = FloatTimeToString(levelTime);
        }
    }

    public void Reset()
    {
        levelTime = 0f;
        timerText.text = FloatTimeToString(levelTime);
    }

    public int FloatTimeToHundreths(float time)
    {
        // Rounds to the nearest hundredth: 3.217 s gives 321.7, which rounds to 322.
        return Mathf.RoundToInt(time * 100f);
    }

    public string IntHundrethsToString(int hundreths)
    {
        return CourseSelectController.HundsToString(hundreths);
    }

    public string FloatTimeToString(float time)
    {
        return IntHundrethsToString(FloatTimeToHundreths(time));
    }
}
