/*
 * Exposes two public methods that activate or deactivate this component's GameObject.
 */
using UnityEngine;

public class GameGUIController : MonoBehaviour {

    public void enableObject()
    {
        gameObject.SetActive(true);
    }

    public void disableObject()
    {
        gameObject.SetActive(false);
    }
}
