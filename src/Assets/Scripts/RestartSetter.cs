/*
 * Runs when each scene starts. It tells RestartManager whether this is a menu scene (name begins
 * with "0") or a level, then refreshes its restart texts. Menu scenes other than "0-adverts" also
 * get a RestartButton prefab added to the canvas.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class RestartSetter : MonoBehaviour {

    RestartManager rm;
    MySceneManager msm;
    GameObject rB;
    Canvas canvas;
    GameObject adv;

    void Start()
    {
        rm = FindObjectOfType<RestartManager>();
        msm = FindObjectOfType<MySceneManager>();
        canvas = FindObjectOfType<Canvas>();

        CheckIfInGame();
    }

    public void CheckIfInGame()
    {
       //To check if user is in a game, we'll load the scene name and if it's not PLAY-CAMPAIGN etc we know it's a round

        Scene scene = SceneManager.GetActiveScene();
        string sceneName = scene.name;

        string[] levelString = sceneName.Split('-');

        if (sceneName != "0-courses")
        {
            msm.GetSceneName();
        }

        if (levelString[0] == "0") {
                if (sceneName != "0-adverts")
                {
                rB = Instantiate(Resources.Load("MainMenuButtons/RestartButton")) as GameObject;
                rB.transform.SetParent(canvas.transform, false);
                // Instantiate would add a "(Clone)" suffix, so the object is renamed to match
                // RestartManager's lookup.
                rB.name = "RestartButton";
            }
            rm.inGame = false;
            // The allowance is reset in menus, so each new game starts with the smaller of the
            // pool and 3.
            rm.SetCurrentGameAmount();
            rm.UpdateRestartCount();
        }
        else
        {
            rm.inGame = true;
            rm.UpdateRestartCount();
        }
    }
}
