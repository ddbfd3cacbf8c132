/*
 * Spawns MenuBall prefabs on a timer and keeps them in balls, so each ball can remove itself and
 * ShakeOthers can reach the rest. t climbs by deltaTime / 1.4 each frame, so after the first ball
 * from FirstBall a new one appears roughly every 1.4 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuBallController : MonoBehaviour
{
    public List<GameObject> balls = new List<GameObject>();
    private float duration;
    private float t;
    private ThemeManager tm;
    public int ballNum;
    private Rigidbody2D rb;

    // Use this for initialization
    void Start()
    {
        duration = 1.4f;
        t = 0;
        ballNum = 0;
        // MainMenuButton.Pause sets timeScale to 0; resetting it here keeps the balls and timer
        // moving.
        Time.timeScale = 1;
        tm = FindObjectOfType<ThemeManager>();
        StartCoroutine(FirstBall());
    }

    private IEnumerator FirstBall()
    {
        yield return new WaitForSeconds(0f);
        NewBall();
    }

    // Update is called once per frame
    void Update()
    {
        if (t < 1)
        {
            t = t + Time.deltaTime / duration;
        }
        else
        {
            NewBall();
            t = 0;    
        }
    }

    private void NewBall()
    {
        tm.RandomizePattern();
        var newBall = Instantiate(Resources.Load("MenuBall")) as GameObject;
        // Names must be unique ("ball0", "ball1", ...) because ShakeOthers tells balls apart by
        // name.
        newBall.name = "ball" + ballNum;
        ballNum += 1;
        balls.Add(newBall);
    }

    public void ShakeOthers(string colBall)
    {
        foreach (GameObject go in balls)
        {
            if (go.name != colBall)
            {
                // Each push is (random x from -0.8 to 1, y 0.7) times a whole number from 60 to
                // 89. For example, x = 0.5 with 75 gives (37.5, 52.5).
                go.GetComponent<Rigidbody2D>().AddForce((Vector3.right * UnityEngine.Random.Range(-.8f, 1f) + Vector3.up * .7f) * UnityEngine.Random.Range(60, 90));
            }
        }
    }
}
