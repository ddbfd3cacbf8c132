/*
 * Persistent scene tracker and back-key handler. GetSceneName turns the number before the first
 * dash of the active scene name into thisScene and moves the old value to lastScene. Update maps
 * Escape to a menu step back, the quit dialog on 0-main, or the pause menu in any scene whose
 * number isn't 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

public class MySceneManager : MonoBehaviour {
	
	public string sceneName;
	public int thisScene;
	public int lastScene;
	public int gameMode;
		
	public static MySceneManager instance = null;
	
	SoundManager sndMan;
	
	UnlockManager ul;
	
	// Use this for initialization
	void Awake () {
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}
		
		DontDestroyOnLoad(gameObject);
		
		sndMan = FindObjectOfType<SoundManager>();
		
		ul = FindObjectOfType<UnlockManager>();
	
		sceneName = "splash";
	}
	
	void Start () {
		if (sceneName == "splash") {
			ul.UnlockCourses();
		}
	}

	
	public void GetSceneName () {
		Scene scene = SceneManager.GetActiveScene();
		sceneName = scene.name;
		string[] arrstr = sceneName.Split('-');
		int res;
		// A name without a numeric prefix leaves res at 0 and counts as a menu scene; for example
		// "12-foo" gives 12.
		int.TryParse (arrstr [0], out res);
		lastScene = thisScene;
		thisScene = res;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			
			Scene scene = SceneManager.GetActiveScene();
						
			// The named scenes are tested before the general thisScene == 0 case, which sends any
			// other menu scene to 0-main.
			if (scene.name == "0-courses"){
				sndMan.PlayClick ();
				SceneManager.LoadScene("0-modes");
			} else if (scene.name == "0-credits" || scene.name == "0-gpg" || scene.name == "0-dev"){
				sndMan.PlayClick ();
				SceneManager.LoadScene("0-settings");
			} else if (thisScene == 0 && scene.name != "0-main") {
				sndMan.PlayClick ();
				SceneManager.LoadScene("0-main");
			} else if (thisScene == 0 && scene.name == "0-main") {
				QuitController qCon = FindObjectOfType<QuitController> ();
				qCon.QuitMenu ();
			} else if (thisScene != 0) {
				PauseController pCon = FindObjectOfType<PauseController>();
				pCon.PauseMenu();
			}
			
		}

	}
}
