/*
 * Lets the player fling the ball by dragging and releasing, and leaves theme-coloured splatters
 * where it lands hard. Start reads the theme and game mode from the scene's managers, tints the
 * ball, the trail and the loaded particle and splatter prefabs, and tunes the Rigidbody2D. Update
 * runs a press, hold and release cycle: a press creates the aim line, holding stretches it and
 * computes the force, and release applies that force if the drag was long enough, then counts the
 * shot. Leaving the screen after a shot, or touching spikes, asks the LevelManager to respawn the
 * player.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class PlayerController : MonoBehaviour {

	GameObject splatter0;
	GameObject splatter1;
	GameObject splatter2;
	GameObject splatter3;
	GameObject splatter4;
	GameObject splatter5;
	GameObject splatter6;
	GameObject splatter7;
	GameObject splatter8;
	GameObject splatter9;

	/// <summary>
	/// Filled in Start with the ten splatter prefabs, and indexed at random by prefabIndex.
	/// </summary>
	List<GameObject> splatterPrefabList = new List<GameObject>();

	/// <summary>
	/// Index of the prefab for the next splat; it is rolled in Start and again after each splat.
	/// </summary>
	int prefabIndex;

	ThemeManager tm;
	LevelManager lm;
	ScoreManager sm;
	MySceneManager msm;
	SoundManager sndMan;
	PauseController pauCon;
	GameTimeManager gtm;
	RestartManager rm;

	Vector3 mousePos;
	Vector3 mag;
	/// <summary>
	/// start is the world point where the drag began, and shot is start minus the pointer, so the
	/// ball is pushed away from the drag direction.
	/// </summary>
	Vector3 start = new Vector3(0,0,0);
	Vector3 shot;
	Vector3 result;
	LineRenderer line;
	public Material targetMaterial;
	public Material fadedMaterial;
	Rigidbody2D myRigidBody;
	float vel;
	CircleCollider2D myCollider;

	public bool respawnable;
	GameObject debrisParticle;
	GameObject killParticle;

	/// <summary>
	/// Counts splats left by this player object; no more are made once it reaches 75.
	/// </summary>
	int splatCount;
	int scoreInc;

	Material trail;
	Color splashColor;
	/// <summary>
	/// Splash colour with a random alpha from 0.4 to 1, picked ahead of time for the next splat.
	/// </summary>
	Color thisSplash;

	float minLen;
	float moveSpeed;

	/// <summary>
	/// Margin past the screen edges before the ball counts as off-screen; heightAllowance gives
	/// much more room above the top.
	/// </summary>
	float playerWidth;
	public float heightAllowance;
	public float screenRatio;
	public float widthOrtho;

	Text scoreText;

	GameObject rIcn;
	public bool restartsFlashing;

	void Start(){

		lm = FindObjectOfType<LevelManager>();
		tm = FindObjectOfType<ThemeManager>();
		sm = FindObjectOfType<ScoreManager>();
		msm = FindObjectOfType<MySceneManager>();
		sndMan = FindObjectOfType<SoundManager>();
		pauCon = FindObjectOfType<PauseController>();
		gtm = FindObjectOfType<GameTimeManager>();
		rm = FindObjectOfType<RestartManager>();

		GetComponent<SpriteRenderer>().sprite = tm.currentPattern;
		GetComponent<SpriteRenderer>().color = tm.currentBall;

		trail = GetComponent<TrailRenderer>().material;
		trail.SetColor("_Color", tm.currentTrail);

		// Setting the start colour on the loaded prefab means every debris instance spawned from
		// it later carries the theme colour.
		debrisParticle = Resources.Load("DebrisParticle") as GameObject;
		ParticleSystem debrisPart = debrisParticle.GetComponent<ParticleSystem>();
		debrisPart.startColor = tm.currentSplash;

		killParticle = Resources.Load("KillParticle") as GameObject;
		ParticleSystem pSys = killParticle.GetComponent<ParticleSystem>();
		pSys.startColor = tm.currentBall;

		splatter0 = Resources.Load("Splatters/Splatter0") as GameObject;
		splatter1 = Resources.Load("Splatters/Splatter1") as GameObject;
		splatter2 = Resources.Load("Splatters/Splatter2") as GameObject;
		splatter3 = Resources.Load("Splatters/Splatter3") as GameObject;
		splatter4 = Resources.Load("Splatters/Splatter4") as GameObject;
		splatter5 = Resources.Load("Splatters/Splatter5") as GameObject;
		splatter6 = Resources.Load("Splatters/Splatter6") as GameObject;
		splatter7 = Resources.Load("Splatters/Splatter7") as GameObject;
		splatter8 = Resources.Load("Splatters/Splatter8") as GameObject;
		splatter9 = Resources.Load("Splatters/Splatter9") as GameObject;

		splatter0.GetComponent<SpriteRenderer>().color = tm.currentSplash;
		splatter1.GetComponent<SpriteRenderer>().color = tm.currentSplash;
		splatter2.GetComponent<SpriteRenderer>().color = tm.currentSplash;
		splatter3.GetComponent<SpriteRenderer>().color = tm.currentSplash;
		splatter4.GetComponent<SpriteRenderer>().color = tm.currentSplash;
		splatter5.GetComponent<SpriteRenderer>().color = tm.currentSplash;
		splatter6.GetComponent<SpriteRenderer>().color = tm.currentSplash;
		splatter7.GetComponent<SpriteRenderer>().color = tm.currentSplash;
		splatter8.GetComponent<SpriteRenderer>().color = tm.currentSplash;
		splatter9.GetComponent<SpriteRenderer>().color = tm.currentSplash;

		splashColor = tm.currentSplash;

		splatterPrefabList.Add(splatter0);
		splatterPrefabList.Add(splatter1);
		splatterPrefabList.Add(splatter2);
		splatterPrefabList.Add(splatter3);
		splatterPrefabList.Add(splatter4);
		splatterPrefabList.Add(splatter5);
		splatterPrefabList.Add(splatter6);
		splatterPrefabList.Add(splatter7);
		splatterPrefabList.Add(splatter8);
		splatterPrefabList.Add(splatter9);

		// Random.Range with ints leaves out the upper bound, so the index falls in 0 to 9.
		prefabIndex = Random.Range(0, splatterPrefabList.Count);

		splatCount = 0;
		scoreInc = 1;

		respawnable = false;

		minLen = 2f;
		moveSpeed = 55f;

		myRigidBody = GetComponent<Rigidbody2D>();
		myRigidBody.mass = 0.4f;
		myRigidBody.drag = 0.75f;
		myRigidBody.angularDrag = 0.35f;
		myRigidBody.gravityScale = 2.2f;

		// A random starting spin, so each ball looks different.
		transform.localScale = new Vector3(0.35f,0.35f,0.35f);
		transform.rotation = Quaternion.Euler(0, 0, Random.Range(0, 360));

		thisSplash = splashColor;
		thisSplash.a = Random.Range(0.4f, 1f);

		playerWidth = 0.4f;
		heightAllowance = 300f;

		screenRatio = (float)Screen.width / (float)Screen.height;
		// Half the visible width in world units; for example, an orthographic size of 5 on a 16:9
		// screen gives 5 × 1.78 ≈ 8.89.
		widthOrtho = Camera.main.orthographicSize * screenRatio;

		// The restart icon is only looked up in mode 1, which is the only mode that animates it
		// below.
		if(msm.gameMode == 1){rIcn = GameObject.Find("Canvas/IngameRestartButton");}

		if(msm.gameMode == 1 || msm.gameMode == 2){
			gtm.EnableNormalSpeed();
		}
		else if(msm.gameMode == 3){
			gtm.EnablePracticeSpeed();
		}

		// Only modes 1 and 3 show a shot counter, so scoreText stays null in mode 2.
		if(msm.gameMode == 1 || msm.gameMode == 3){scoreText = GameObject.Find("Canvas/ShotsUI").GetComponent<Text>();}
	}

	void Update () {

		if(!lm.levelComplete && pauCon.isPaused == false && lm.controllable){

			// Off-screen test; for example, with a width of 8.89 the ball is out once x passes
			// ±9.29, while above the top it can climb 300 units before counting.
			if(myRigidBody.position.y > Camera.main.orthographicSize + heightAllowance || myRigidBody.position.y < -(Camera.main.orthographicSize + playerWidth) || myRigidBody.position.x > widthOrtho + playerWidth || myRigidBody.position.x < -(widthOrtho + playerWidth)){
				// respawnable is set only by a real launch and cleared here, so one shot leads to
				// at most one respawn.
				if(respawnable){
					lm.RespawnPlayer();
					respawnable = false;
				}
			}

			mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// Pushes the aim line to z = -3 so it draws in front of the scene.
			mousePos.z = -3;

			// A new drag can start only when no aim line exists.
			if(Input.GetMouseButtonDown(0) && line == null) {

				start = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				start.z = -3;
				shot = Vector3.zero;
				createLine();

			} else if(Input.GetMouseButton(0) && line != null) {

				shot = start - mousePos;

				line.SetPosition(0, start);
				line.SetPosition(1, mousePos);

				// The line turns to the target material once the drag is long enough to fire, and
				// stays faded below that.
				if(shot.magnitude >= minLen){
					line.material = targetMaterial;
				} else {
					line.material = fadedMaterial;
				}
				
				// For example, a drag of length 3 gives a force of 3 × 55 = 165.
				result = shot * moveSpeed;

			} else if(Input.GetMouseButtonUp(0) && line != null) {

				// The line is found by the name given to it in createLine.
				Destroy(GameObject.Find("line"));
				line = null;

				// A release on a drag shorter than minLen drops the shot: nothing is launched and
				// nothing is counted.
				if(shot.magnitude >= minLen){

					// The old velocity is cleared so each launch starts from rest instead of
					// adding to the ball's current motion.
					myRigidBody.velocity = Vector3.zero;
					myRigidBody.AddForce(result, ForceMode2D.Force);

					// Louder for longer drags; for example, a drag of 3 gives 3 / 600 + 0.1 =
					// 0.105.
					float jumpSoundVol = shot.magnitude / 600f + 0.1f;

					respawnable = true;
					sndMan.PlayJump(jumpSoundVol);

					// Mode 1 stores the running score under a key for each hole from 1 to 9; a
					// hole number outside that range is not saved.
					if(msm.gameMode == 1){
						sm.score = sm.score + scoreInc;
						scoreText.text = sm.score.ToString();
						if(sm.currentHole == 1){
							ObscuredPrefs.SetInt("score1Pref", sm.score);
						} else if(sm.currentHole == 2){
							ObscuredPrefs.SetInt("score2Pref", sm.score);
						} else if(sm.currentHole == 3){
							ObscuredPrefs.SetInt("score3Pref", sm.score);
						} else if(sm.currentHole == 4){
							ObscuredPrefs.SetInt("score4Pref", sm.score);
						} else if(sm.currentHole == 5){
							ObscuredPrefs.SetInt("score5Pref", sm.score);
						} else if(sm.currentHole == 6){
							ObscuredPrefs.SetInt("score6Pref", sm.score);
						} else if(sm.currentHole == 7){
							ObscuredPrefs.SetInt("score7Pref", sm.score);
						} else if(sm.currentHole == 8){
							ObscuredPrefs.SetInt("score8Pref", sm.score);
						} else if(sm.currentHole == 9){
							ObscuredPrefs.SetInt("score9Pref", sm.score);
						}

						// Once the score reaches 5, and only when rm.currentGameAmount is 3, the
						// restart icon starts pulsing; it first snaps back to scale 1 with a
						// zero-length tween, and restartsFlashing stops the pulse from being
						// started twice.
						if(sm.score >= 5 && rm.currentGameAmount == 3 && restartsFlashing == false){
							LeanTween.cancel(rIcn);
							LeanTween.scaleX(rIcn,1f,0f);
							LeanTween.scaleY(rIcn,1f,0f);
							LeanTween.scaleX(rIcn, 1.07f,0.3f).setEase(LeanTweenType.easeInOutSine).setLoopPingPong(0).setIgnoreTimeScale(true);
							LeanTween.scaleY(rIcn, 1.07f,0.3f).setEase(LeanTweenType.easeInOutSine).setLoopPingPong(0).setIgnoreTimeScale(true);
							restartsFlashing = true;
						}
					} else if(msm.gameMode == 3){
						sm.score = sm.score + scoreInc;
						scoreText.text = sm.score.ToString();
						// In practice mode the perfects label fades from the second shot on.
						if(sm.score > 1){
							sm.perfectsText.color = sm.fadedGold;
						}
					}
				}
			}

		} else {
			// While input is blocked (level done, paused or not controllable), any aim line left
			// over is removed so that a new drag can start later.
			if(GameObject.Find("line") != null){
				Destroy(GameObject.Find("line"));
				line = null;
			}
		}
	}

	void OnCollisionEnter2D(Collision2D col){

		// Effects are placed at the first contact point of the collision.
		ContactPoint2D contact = col.contacts[0];
		Vector2 pos = new Vector2(contact.point.x, contact.point.y);

		if(col.relativeVelocity.magnitude > 4 && col.gameObject.name.StartsWith("ground")){
			GameObject debrisInstance = Instantiate(debrisParticle, pos, transform.rotation) as GameObject;
			Destroy(debrisInstance, 5);
		}

		// && binds tighter than ||, so ground needs an impact speed above 12, while spikes always
		// splat; both need fewer than 75 splats so far.
		if(col.relativeVelocity.magnitude > 12 && splatCount < 75 && col.gameObject.name.StartsWith("ground") || splatCount < 75 && col.gameObject.name.StartsWith("spikes")){

			Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);

			// Scale grows with impact speed; for example, a speed of 11 gives 0.5, and 22 or more
			// is clamped to 1.
			float size = col.relativeVelocity.magnitude / 22;
			if(size > 1){size = 1;}

			GameObject prefabInstance = Instantiate(splatterPrefabList[prefabIndex], pos, rot) as GameObject;

			prefabInstance.transform.localScale = new Vector2(size,size);
			prefabInstance.GetComponent<SpriteRenderer>().color = thisSplash;

			float rand = Random.Range(0f, 1f);
			// A random horizontal flip adds variety to the splat shapes.
			if(rand >= 0.5){prefabInstance.GetComponent<SpriteRenderer>().flipX = true;} else {prefabInstance.GetComponent<SpriteRenderer>().flipX = false;}

			if(col.gameObject.name.StartsWith("spikes")){

				GameObject killInstance = Instantiate(killParticle, pos, transform.rotation) as GameObject;

				// The player is hidden rather than destroyed, and the LevelManager handles the
				// respawn unless the level is already complete.
				gameObject.SetActive(false);
				Destroy(killInstance, 5f);

				if(!lm.levelComplete){
					lm.RespawnPlayer();
				}
			}

			// The prefab and alpha for the next splat are rolled only after a splat is made.
			prefabIndex = Random.Range(0, splatterPrefabList.Count);
			splatCount++;
			
			thisSplash = splashColor;
			thisSplash.a = Random.Range(0.4f, 1f);
		}
	}

	void createLine(){
		// The object must be named "line", because Update finds and destroys it by that name.
		line = new GameObject("line").AddComponent<LineRenderer>();
		line.material = fadedMaterial;
		line.SetVertexCount(2);
		line.SetWidth(0.05f, 0.35f);
		line.useWorldSpace = true;
	}
}
