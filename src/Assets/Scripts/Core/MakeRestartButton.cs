using UnityEngine;
using UnityEngine.UI;

public class MakeRestartButton : MonoBehaviour
{
    private GameObject rB;
    private Canvas canvas;
    
    // Use this for initialization
    void Start()
    {
        canvas = FindObjectOfType<Canvas>();

        rB = (GameObject)Instantiate(Resources.Load("MainMenuButtons/RestartButton"));
        // Passing false keeps the prefab's local layout relative to the canvas instead of
        // preserving its world position.
        rB.transform.SetParent(canvas.transform, false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
