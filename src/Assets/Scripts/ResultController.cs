/*
 * Shows the end-of-hole verdict as text that fades in and grows while isVisible is true. In
 * campaign and practice modes it compares ScoreManager's score with par. In time attack it
 * compares TimeManager's level time with the saved best, both in hundredths of a second. Each
 * frame it rebuilds the text and the target colours, then advances a colour blend t and a scale
 * from 0.3 toward 1.0. enableObject starts this, and disableObject resets it for the next showing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultController : MonoBehaviour 
{
    MySceneManager msm;

    public Text resultText;
    ScoreManager sm;
    TimeManager timMan;
    TipManager tipMan;
    GameTimeManager gtm;

    /// <summary>
    /// Set to "red", "green" or "white", and only in time attack mode.
    /// </summary>
    public string resultCol;

    public bool isVisible;

    Shadow sh;

    float duration;
    /// <summary>
    /// Blend factor from 0 to 1 between the transparent start colours and the chosen end colours.
    /// </summary>
    float t;
    Color startColor;
    Color endColor;
    Color myRed;
    Color myGreen;
    Color myGold;

    Color shRed;
    Color shGreen;
    Color shGold;
    Color shWhite;
    Color shEndColor;
    Color shStartColor;

    RectTransform rt;
    float scale = 0.3f;
    float maxScale = 1.0f;
    /// <summary>
    /// Scale growth per second: at normal speed, 0.3 reaches 1.0 after 0.7 / 2.5 = 0.28 s.
    /// </summary>
    float scaleSpeed = 2.5f;

    void Start()
    {
        msm = FindObjectOfType<MySceneManager>();

        sm = FindObjectOfType<ScoreManager>();
        gtm = FindObjectOfType<GameTimeManager>();

        if (msm.gameMode == 2)
        {
            // Only time attack reads timMan, so it is looked up only in mode 2.
            timMan = FindObjectOfType<TimeManager>();
        }
        isVisible = false;

        resultText = GetComponent<Text>();
        rt = GetComponent<RectTransform>();
        rt.sizeDelta = new Vector2(1200, 500);

        sh = resultText.GetComponent<Shadow>();

        duration = 0.2f;
        t = 0.0f;

        myRed = new Color(1.0f, 0.470588235294118f, 0.470588235294118f, 1.0f);
        myGreen = new Color(0.470588235294118f, 1.0f, 0.470588235294118f, 1.0f);
        myGold = new Color(1.0f, 0.8549019607843137f, 0.2901960784313726f, 1.0f);

        shRed = new Color(0.423529411764706f,0.2f,0.2f,0.50f);
        shGreen = new Color(0.2f, 0.423529411764706f, 0.2f, 0.50f);
        shGold = new Color(0.411764705882353f, 0.349019607843137f, 0.117647058823529f, 0.50f);
        shWhite = new Color(0.411764705882353f, 0.411764705882353f, 0.411764705882353f, 0.50f);

        shStartColor = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        // Both start colours are fully transparent white, so the text and its shadow fade in from
        // nothing.
        startColor = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        sh.effectDistance = new Vector2(0, -15);

        resultText.fontSize = 220;
        // Called after resultText is assigned, because disableObject writes to it.
        disableObject();
    }

    void Update()
    {
        if (isVisible)
        {
            if (msm.gameMode == 1 || msm.gameMode ==3)
            {
                //Handle text for campaign or practice modes
                if(sm.score == 1)
                {
                    // A score of 1 is tested before par, so it shows "PERFECT!" even when par is
                    // also 1.
                    resultText.text = "PERFECT!";
                    endColor = myGold;
                    shEndColor = shGold;
                }else if(sm.score == sm.parScore)
                {
                    resultText.text = "PAR";
                    endColor = Color.white;
                    shEndColor = shWhite;
                }else
                {
                    // Example: a score of 4 on par 2 gives +2 in red. A score of 2 on par 3 gives
                    // -1 in green, since int.ToString adds the minus sign.
                    int tempNum = sm.score - sm.parScore;
                    if(tempNum > 0)
                    {
                        resultText.text = "+" + (tempNum).ToString();
                        endColor = myRed;
                        shEndColor = shRed;
                    }else
                    {
                        resultText.text = (tempNum).ToString() ;
                        endColor = myGreen;
                        shEndColor = shGreen;
                    }
                }
                
            }else if(msm.gameMode == 2)
            {
                // Example: a level time of 12.34 s is 1234, against a best of 11.50 s (1150). The
                // larger value is the level time, so the text is "+" plus 84 hundredths, in red.
                int levelTimeHunds = timMan.FloatTimeToHundreths(timMan.levelTime);
                int prevBestTimeHunds = timMan.FloatTimeToHundreths(sm.bestTime);
                int largerResult = Mathf.Max(levelTimeHunds, prevBestTimeHunds);
                int result;
                
                if(levelTimeHunds == prevBestTimeHunds)
                {
                    result = 0;
                }else
                {
                    result = Mathf.Abs(levelTimeHunds - prevBestTimeHunds);
                }

                if(levelTimeHunds != prevBestTimeHunds)
                {
                    if(levelTimeHunds == largerResult)
                    {
                        endColor = myRed;
                        shEndColor = shRed;
                        resultText.text = "+" + timMan.IntHundrethsToString(result);
                        resultCol = "red";
                    }else
                    {
                        endColor = myGreen;
                        shEndColor = shGreen;
                        resultText.text = "-" +  timMan.IntHundrethsToString(result);
                        resultCol = "green";
                    }
                }else
                {
                    endColor = Color.white;
                    shEndColor = shWhite;
                    resultCol = "white";
                    // ScoreManager sets startingBest from the saved best when the scene starts. At
                    // 0, the raw level time is shown instead of "+0.00".
                    if(timMan.startingBest == 0)
                    {
                        resultText.text = timMan.FloatTimeToString(timMan.levelTime);
                    }
                    else
                    {
                        resultText.text = "+0.00";
                    }
                }
            }
            // Color.Lerp clamps t to 0..1, so small overshoots of t past 1 don't push the colours
            // beyond their targets.
            sh.effectColor = Color.Lerp(shStartColor, shEndColor , t);
            resultText.color = Color.Lerp(startColor, endColor, t);

            if(msm.gameMode == 1 || msm.gameMode == 2)
            {
                scale += scaleSpeed * Time.deltaTime;
            }else if(msm.gameMode == 3)
            {
                // At game speed 1, practice mode grows three times as fast. Speeds other than 1
                // and 2 leave the scale and blend unchanged.
                if(gtm.currentSpeed == 1)
                {
                    scale += scaleSpeed * (Time.deltaTime*3.0f);
                }else if(gtm.currentSpeed ==2)
                {
                    scale += scaleSpeed * Time.deltaTime;
                }
            }
            

            // The scale is clamped so it stops at full size.
            if(scale > maxScale)
            {
                scale = maxScale;
            }

            transform.localScale = new Vector3(scale, scale, scale);


            // With duration 0.2, the blend finishes after 0.2 s at normal speed, or about 0.067 s
            // when tripled.
            if (t < 1f)
            {
                if (msm.gameMode == 1 || msm.gameMode == 2)
                {
                    t += Time.deltaTime / duration;
                }else if(msm.gameMode == 3)
                {
                    if (gtm.currentSpeed == 1)
                    {
                        t += (Time.deltaTime*3) / duration;
                    }else if(gtm.currentSpeed == 2)
                    {
                        t += Time.deltaTime / duration;
                    }
                }
            }
            
        }
    }

    public void enableObject()
    {
        // Only shows the result. The text is rebuilt on the next Update.
        isVisible = true;
    }

    public void disableObject()
    {
        isVisible = false;
        resultText.text = string.Empty;
        // Resetting t and scale makes the next showing fade and grow from the start again.
        t = 0.0f;
        scale = 0.3f;
    }
}
