/*
 * Holds the par of every hole on eleven nine-hole courses and, when a course is picked, writes
 * that course's setup into ObscuredPrefs and then loads its first hole scene. Awake fills the
 * per-course tables and finds the MySceneManager. CourseN, ResetScores, SetPars and GetGameScore
 * branch on its gameMode: 1 is score mode and 2 is time mode. A CourseN method copies one course's
 * data into shared working fields, either par1..par9 and parTotal or bestTime1..bestTime9.
 * ResetScores and SetPars then store those fields under fixed keys, and the scene load comes last.
 * GetGameScore separately adds up saved per-course prefs for the selected mode.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Everything here depends on Awake having run first. Before it, msm is null and every par table,
/// gold value and title is still at its default.
/// </summary>
public class CourseController : MonoBehaviour {
	/// <summary>
	/// Set once in Awake. FindObjectOfType returns null when no MySceneManager is active, and then
	/// every method that reads gameMode throws, so one must exist in the scene when this component
	/// wakes.
	/// </summary>
	MySceneManager msm;

	/// <summary>
	/// Working hole times for time mode. CourseN fills bestTime1..bestTime9 from the chosen
	/// course's keys, and SetPars writes those nine to bestTime1Pref..bestTime9Pref. They keep the
	/// previous course's values until the next time-mode selection.
	/// </summary>
	float bestTime1;
	float bestTime2;
	float bestTime3;
	float bestTime4;
	float bestTime5;
	float bestTime6;
	float bestTime7;
	float bestTime8;
	float bestTime9;
	float bestTime10;
	float bestTime11;

	/// <summary>
	/// Par table: parC_H is the par of hole H on course C, set in Awake. GetParN copies row N into
	/// par1..par9, so editing a value here changes both the stored hole par and that course's
	/// total.
	/// </summary>
	int par1_1;
	int par1_2;
	int par1_3;
	int par1_4;
	int par1_5;
	int par1_6;
	int par1_7;
	int par1_8;
	int par1_9;

	int par2_1;
	int par2_2;
	int par2_3;
	int par2_4;
	int par2_5;
	int par2_6;
	int par2_7;
	int par2_8;
	int par2_9;

	int par3_1;
	int par3_2;
	int par3_3;
	int par3_4;
	int par3_5;
	int par3_6;
	int par3_7;
	int par3_8;
	int par3_9;

	int par4_1;
	int par4_2;
	int par4_3;
	int par4_4;
	int par4_5;
	int par4_6;
	int par4_7;
	int par4_8;
	int par4_9;

	int par5_1;
	int par5_2;
	int par5_3;
	int par5_4;
	int par5_5;
	int par5_6;
	int par5_7;
	int par5_8;
	int par5_9;

	int par6_1;
	int par6_2;
	int par6_3;
	int par6_4;
	int par6_5;
	int par6_6;
	int par6_7;
	int par6_8;
	int par6_9;

	int par7_1;
	int par7_2;
	int par7_3;
	int par7_4;
	int par7_5;
	int par7_6;
	int par7_7;
	int par7_8;
	int par7_9;

	int par8_1;
	int par8_2;
	int par8_3;
	int par8_4;
	int par8_5;
	int par8_6;
	int par8_7;
	int par8_8;
	int par8_9;

	int par9_1;
	int par9_2;
	int par9_3;
	int par9_4;
	int par9_5;
	int par9_6;
	int par9_7;
	int par9_8;
	int par9_9;

	int par10_1;
	int par10_2;
	int par10_3;
	int par10_4;
	int par10_5;
	int par10_6;
	int par10_7;
	int par10_8;
	int par10_9;

	int par11_1;
	int par11_2;
	int par11_3;
	int par11_4;
	int par11_5;
	int par11_6;
	int par11_7;
	int par11_8;
	int par11_9;

	/// <summary>
	/// Working pars of the course being selected, overwritten by whichever GetParN ran last.
	/// SetPars stores these fields, so within CourseN the matching GetParN must run before it.
	/// </summary>
	int par1;
	int par2;
	int par3;
	int par4;
	int par5;
	int par6;
	int par7;
	int par8;
	int par9;
	/// <summary>
	/// Written to parTotalPref by SetPars. Only CourseN sets it, and only in score mode from
	/// GetParN, so in time mode it keeps its last value and is not stored.
	/// </summary>
	int parTotal;

	/// <summary>
	/// Only ever set to 1 by ResetScores, which mirrors it to currentHolePref.
	/// </summary>
	int currentHole;

	/// <summary>
	/// Public per-course data. Awake assigns every title and gold value, replacing anything set in
	/// the Inspector. Each parTotalN stays 0 until GetParN for that course has run.
	/// </summary>
	public string title1;
	public int gold1;
	public int parTotal1;
	
	public string title2;
	public int gold2;
	public int parTotal2;

	public string title3;
	public int gold3;
	public int parTotal3;

	public string title4;
	public int gold4;
	public int parTotal4;

	public string title5;
	public int gold5;
	public int parTotal5;

	public string title6;
	public int gold6;
	public int parTotal6;

	public string title7;
	public int gold7;
	public int parTotal7;

	public string title8;
	public int gold8;
	public int parTotal8;

	public string title9;
	public int gold9;
	public int parTotal9;

	public string title10;
	public int gold10;
	public int parTotal10;

	public string title11;
	public int gold11;
	public int parTotal11;

	void Awake(){
		msm = FindObjectOfType <MySceneManager> ();

		// Every value in these tables is 2 or 3, so a nine-hole total lies between 18 and 27.
		// Course 1 gives 2+2+2+2+2+2+3+2+2 = 19.
		par1_1 = 2;
		par1_2 = 2;
		par1_3 = 2;
		par1_4 = 2;
		par1_5 = 2;
		par1_6 = 2;
		par1_7 = 3;
		par1_8 = 2;
		par1_9 = 2;

		par2_1 = 2;
		par2_2 = 2;
		par2_3 = 2;
		par2_4 = 2;
		par2_5 = 2;
		par2_6 = 3;
		par2_7 = 2;
		par2_8 = 3;
		par2_9 = 2;

		par3_1 = 3;
		par3_2 = 2;
		par3_3 = 2;
		par3_4 = 2;
		par3_5 = 2;
		par3_6 = 3;
		par3_7 = 2;
		par3_8 = 2;
		par3_9 = 3;

		par4_1 = 2;
		par4_2 = 2;
		par4_3 = 2;
		par4_4 = 2;
		par4_5 = 2;
		par4_6 = 3;
		par4_7 = 2;
		par4_8 = 2;
		par4_9 = 3;

		par5_1 = 2;
		par5_2 = 3;
		par5_3 = 2;
		par5_4 = 2;
		par5_5 = 3;
		par5_6 = 2;
		par5_7 = 2;
		par5_8 = 3;
		par5_9 = 3;

		par6_1 = 2;
		par6_2 = 2;
		par6_3 = 2;
		par6_4 = 2;
		par6_5 = 2;
		par6_6 = 2;
		par6_7 = 2;
		par6_8 = 3;
		par6_9 = 3;

		par7_1 = 2;
		par7_2 = 2;
		par7_3 = 2;
		par7_4 = 2;
		par7_5 = 2;
		par7_6 = 2;
		par7_7 = 2;
		par7_8 = 3;
		par7_9 = 3;

		par8_1 = 2;
		par8_2 = 3;
		par8_3 = 3;
		par8_4 = 2;
		par8_5 = 2;
		par8_6 = 2;
		par8_7 = 2;
		par8_8 = 2;
		par8_9 = 3;

		par9_1 = 3;
		par9_2 = 2;
		par9_3 = 2;
		par9_4 = 3;
		par9_5 = 3;
		par9_6 = 2;
		par9_7 = 2;
		par9_8 = 3;
		par9_9 = 3;

		par10_1 = 2;
		par10_2 = 2;
		par10_3 = 2;
		par10_4 = 3;
		par10_5 = 3;
		par10_6 = 2;
		par10_7 = 2;
		par10_8 = 3;
		par10_9 = 3;

		par11_1 = 2;
		par11_2 = 3;
		par11_3 = 2;
		par11_4 = 2;
		par11_5 = 2;
		par11_6 = 3;
		par11_7 = 2;
		par11_8 = 3;
		par11_9 = 3;

		// Each gold value equals 9 minus that course's par total: course 1 gives 9 - 19 = -10 and
		// course 9 gives 9 - 23 = -14. Nothing computes this link, so changing a par above leaves
		// the gold value as it is.
		gold1 = -10;
		gold2 = -11;
		gold3 = -12;
		gold4 = -11;
		gold5 = -13;
		gold6 = -11;
		gold7 = -11;
		gold8 = -12;
		gold9 = -14;
		gold10 = -13;
		gold11 = -13;

		// Stored to courseTitlePref by the matching CourseN in every mode.
		title1 = "oak park";
		title2 = "fairmount";
		title3 = "castlecreek";
		title4 = "abbey fields";
		title5 = "glenhaven";
		title6 = "liberty peaks";
		title7 = "pine grove";
		title8 = "sandy gulf";
		title9 = "foxrock";
		title10 = "crescent bay";
		title11 = "middleton";
	}

	//Score Info
	public int GetGameScore(){
		//Score Mode
		if(msm.gameMode == 1){
			// Score mode adds the stored best score of each of the eleven courses. A course with
			// no bestScoreN key adds nothing, so with none saved the result is 0. Example: with
			// bestScore2 = 3 and bestScore5 = -1 and no others, the result is 3 + -1 = 2.
			int score = 0;
			if(ObscuredPrefs.HasKey("bestScore1")){
				score += ObscuredPrefs.GetInt("bestScore1");
			}
			if(ObscuredPrefs.HasKey("bestScore2")){
				score += ObscuredPrefs.GetInt("bestScore2");
			}
			if(ObscuredPrefs.HasKey("bestScore3")){
				score += ObscuredPrefs.GetInt("bestScore3");
			}
			if(ObscuredPrefs.HasKey("bestScore4")){
				score += ObscuredPrefs.GetInt("bestScore4");
			}
			if(ObscuredPrefs.HasKey("bestScore5")){
				score += ObscuredPrefs.GetInt("bestScore5");
			}
			if(ObscuredPrefs.HasKey("bestScore6")){
				score += ObscuredPrefs.GetInt("bestScore6");
			}
			if(ObscuredPrefs.HasKey("bestScore7")){
				score += ObscuredPrefs.GetInt("bestScore7");
			}
			if(ObscuredPrefs.HasKey("bestScore8")){
				score += ObscuredPrefs.GetInt("bestScore8");
			}
			if(ObscuredPrefs.HasKey("bestScore9")){
				score += ObscuredPrefs.GetInt("bestScore9");
			}
			if(ObscuredPrefs.HasKey("bestScore10")){
				score += ObscuredPrefs.GetInt("bestScore10");
			}
			if(ObscuredPrefs.HasKey("bestScore11")){
				score += ObscuredPrefs.GetInt("bestScore11");
			}
			return score;
		}

		//Time Mode
		else if(msm.gameMode == 2){
			// Time mode adds the ints stored under playsCourse1Pref..playsCourse11Pref, not any
			// times. Absent keys add nothing, so with none saved the result is 0.
			int score = 0;
			if(ObscuredPrefs.HasKey("playsCourse1Pref")){
				score += ObscuredPrefs.GetInt("playsCourse1Pref");
			}
			if(ObscuredPrefs.HasKey("playsCourse2Pref")){
				score += ObscuredPrefs.GetInt("playsCourse2Pref");
			}
			if(ObscuredPrefs.HasKey("playsCourse3Pref")){
				score += ObscuredPrefs.GetInt("playsCourse3Pref");
			}
			if(ObscuredPrefs.HasKey("playsCourse4Pref")){
				score += ObscuredPrefs.GetInt("playsCourse4Pref");
			}
			if(ObscuredPrefs.HasKey("playsCourse5Pref")){
				score += ObscuredPrefs.GetInt("playsCourse5Pref");
			}
			if(ObscuredPrefs.HasKey("playsCourse6Pref")){
				score += ObscuredPrefs.GetInt("playsCourse6Pref");
			}
			if(ObscuredPrefs.HasKey("playsCourse7Pref")){
				score += ObscuredPrefs.GetInt("playsCourse7Pref");
			}
			if(ObscuredPrefs.HasKey("playsCourse8Pref")){
				score += ObscuredPrefs.GetInt("playsCourse8Pref");
			}
			if(ObscuredPrefs.HasKey("playsCourse9Pref")){
				score += ObscuredPrefs.GetInt("playsCourse9Pref");
			}
			if(ObscuredPrefs.HasKey("playsCourse10Pref")){
				score += ObscuredPrefs.GetInt("playsCourse10Pref");
			}
			if(ObscuredPrefs.HasKey("playsCourse11Pref")){
				score += ObscuredPrefs.GetInt("playsCourse11Pref");
			}
			return score;
		}
		// Any gameMode other than 1 or 2 returns -1.
		return -1;
	}

	//After course ends and we allow the user to choose their new course, we reset the hole scores or times to their default values, 
	//which restarts the hole index and resets scores back to zero
	void ResetScores(){
		// Score mode zeroes the nine per-hole int scores and time mode zeroes the nine per-hole
		// float times. Only the selected mode's keys are touched, so the other mode's per-hole
		// values from an earlier round stay stored.
		if(msm.gameMode == 1){
			ObscuredPrefs.SetInt("score1Pref", 0);
			ObscuredPrefs.SetInt("score2Pref", 0);
			ObscuredPrefs.SetInt("score3Pref", 0);
			ObscuredPrefs.SetInt("score4Pref", 0);
			ObscuredPrefs.SetInt("score5Pref", 0);
			ObscuredPrefs.SetInt("score6Pref", 0);
			ObscuredPrefs.SetInt("score7Pref", 0);
			ObscuredPrefs.SetInt("score8Pref", 0);
			ObscuredPrefs.SetInt("score9Pref", 0);
		}

		else if(msm.gameMode == 2){
			ObscuredPrefs.SetFloat("time1Pref", 0);
			ObscuredPrefs.SetFloat("time2Pref", 0);
			ObscuredPrefs.SetFloat("time3Pref", 0);
			ObscuredPrefs.SetFloat("time4Pref", 0);
			ObscuredPrefs.SetFloat("time5Pref", 0);
			ObscuredPrefs.SetFloat("time6Pref", 0);
			ObscuredPrefs.SetFloat("time7Pref", 0);
			ObscuredPrefs.SetFloat("time8Pref", 0);
			ObscuredPrefs.SetFloat("time9Pref", 0);
		}

		// Runs for every gameMode, including values other than 1 and 2, so each course selection
		// stores hole 1 as the current hole.
		currentHole = 1;
		ObscuredPrefs.SetInt ("currentHolePref", currentHole);
		// Set to false on every course selection, whatever the mode.
		ObscuredPrefs.SetBool ("hasUpdatedPlayCountPref", false);
	}

	//Sets pars (or best hole times) equal to those of the currently selected course.
	void SetPars(){
		// Copies the working fields into fixed, course-independent keys. It must therefore follow
		// the CourseN step that filled them; run earlier, it would store the previous course's
		// pars or times. Score mode also stores the total; time mode stores none, and other modes
		// store nothing.
		if(msm.gameMode == 1){
			ObscuredPrefs.SetInt ("par1Pref", par1);
			ObscuredPrefs.SetInt ("par2Pref", par2);
			ObscuredPrefs.SetInt ("par3Pref", par3);
			ObscuredPrefs.SetInt ("par4Pref", par4);
			ObscuredPrefs.SetInt ("par5Pref", par5);
			ObscuredPrefs.SetInt ("par6Pref", par6);
			ObscuredPrefs.SetInt ("par7Pref", par7);
			ObscuredPrefs.SetInt ("par8Pref", par8);
			ObscuredPrefs.SetInt ("par9Pref", par9);
			// parTotal is only meaningful here because CourseN set it from GetParN just before, in
			// the same score-mode branch.
			ObscuredPrefs.SetInt ("parTotalPref", parTotal);
		}
		else if(msm.gameMode == 2){
			// One float per hole. For a course never completed in time mode, these are whatever
			// GetFloat returned for the missing bestTimeN-H keys in CourseN.
			ObscuredPrefs.SetFloat ("bestTime1Pref", bestTime1);
			ObscuredPrefs.SetFloat ("bestTime2Pref", bestTime2);
			ObscuredPrefs.SetFloat ("bestTime3Pref", bestTime3);
			ObscuredPrefs.SetFloat ("bestTime4Pref", bestTime4);
			ObscuredPrefs.SetFloat ("bestTime5Pref", bestTime5);
			ObscuredPrefs.SetFloat ("bestTime6Pref", bestTime6);
			ObscuredPrefs.SetFloat ("bestTime7Pref", bestTime7);
			ObscuredPrefs.SetFloat ("bestTime8Pref", bestTime8);
			ObscuredPrefs.SetFloat ("bestTime9Pref", bestTime9);
		}
	}



	//Loads the selected course
	public int GetPar1(){
		// Besides returning the total, this overwrites the shared par1..par9 and parTotal1.
		// Calling it, or any other GetParN, changes what the next SetPars writes.
		par1 = par1_1;
		par2 = par1_2;
		par3 = par1_3;
		par4 = par1_4;
		par5 = par1_5;
		par6 = par1_6;
		par7 = par1_7;
		par8 = par1_8;
		par9 = par1_9;
		// Course 1: 2+2+2+2+2+2+3+2+2 = 19.
		parTotal1 = par1 + par2 + par3 + par4 + par5 + par6 + par7 + par8 + par9;
		return parTotal1;
	}

	/// <summary>
	/// With a gameMode other than 1 or 2, neither branch runs. The reset, a SetPars that writes
	/// nothing, the title and the scene load still happen.
	/// </summary>
	public void Course1(){
		if(msm.gameMode == 1){
			// Loads course 1's pars into the working fields so SetPars below stores them, and
			// keeps the total in parTotal.
			parTotal = GetPar1 ();
			//Checks for display on course complete screen
			ObscuredPrefs.DeleteKey("bestScorePref");
			// bestScorePref was deleted just before. A course with no saved best therefore leaves
			// the key absent rather than keeping the previously selected course's best.
			if(ObscuredPrefs.HasKey("bestScore1")){
				int bestScorePref = ObscuredPrefs.GetInt("bestScore1");
				ObscuredPrefs.SetInt("bestScorePref", bestScorePref);
			}
			// goldPref is overwritten on each score-mode selection, here with -10.
			ObscuredPrefs.SetInt ("goldPref", gold1);
		}
		else if(msm.gameMode == 2){
			// Same clear-then-copy pattern for the course's best total time. The value is read
			// with GetInt and stored again with SetInt.
			ObscuredPrefs.DeleteKey("bestCourseTimePref");
			if(ObscuredPrefs.HasKey("bestCourse1TimePref")){
				int bestCourseTimePref = ObscuredPrefs.GetInt("bestCourse1TimePref");
				ObscuredPrefs.SetInt("bestCourseTimePref", bestCourseTimePref);
			}
			// Reads the nine stored hole times of course 1 (keys bestTime1-HPref) into the working
			// fields. SetPars then stores them again under bestTimeHPref.
			bestTime1 = ObscuredPrefs.GetFloat ("bestTime1-1Pref");
			bestTime2 = ObscuredPrefs.GetFloat ("bestTime1-2Pref");
			bestTime3 = ObscuredPrefs.GetFloat ("bestTime1-3Pref");
			bestTime4 = ObscuredPrefs.GetFloat ("bestTime1-4Pref");
			bestTime5 = ObscuredPrefs.GetFloat ("bestTime1-5Pref");
			bestTime6 = ObscuredPrefs.GetFloat ("bestTime1-6Pref");
			bestTime7 = ObscuredPrefs.GetFloat ("bestTime1-7Pref");
			bestTime8 = ObscuredPrefs.GetFloat ("bestTime1-8Pref");
			bestTime9 = ObscuredPrefs.GetFloat ("bestTime1-9Pref");
		}
		// This order keeps SetPars after the working fields are filled and puts every pref write
		// before the scene load.
		ResetScores ();
		SetPars ();
		ObscuredPrefs.SetString ("courseTitlePref", title1);
		// The scene is named after the course number followed by -1. It loads last, so every pref
		// above is already written.
		UnityEngine.SceneManagement.SceneManager.LoadScene ("1-1");
	}

	/// <summary>
	/// Course 2: 2+2+2+2+2+3+2+3+2 = 20, and 9 - 20 gives gold2 = -11.
	/// </summary>
	public int GetPar2(){
		par1 = par2_1;
		par2 = par2_2;
		par3 = par2_3;
		par4 = par2_4;
		par5 = par2_5;
		par6 = par2_6;
		par7 = par2_7;
		par8 = par2_8;
		par9 = par2_9;
		parTotal2 = par1 + par2 + par3 + par4 + par5 + par6 + par7 + par8 + par9;
		return parTotal2;
	}
	
	/// <summary>
	/// Same steps as Course1, using course 2's keys (bestScore2, bestCourse2TimePref,
	/// bestTime2-HPref), gold2, title2 and scene 2-1.
	/// </summary>
	public void Course2(){
		if(msm.gameMode == 1){
			parTotal = GetPar2 ();
			//Checks for display on course complete screen
			ObscuredPrefs.DeleteKey("bestScorePref");
			if(ObscuredPrefs.HasKey("bestScore2")){
				int bestScorePref = ObscuredPrefs.GetInt("bestScore2");
				ObscuredPrefs.SetInt("bestScorePref", bestScorePref);
			}
			ObscuredPrefs.SetInt ("goldPref", gold2);
		}
		else if(msm.gameMode == 2){
			ObscuredPrefs.DeleteKey("bestCourseTimePref");
			if(ObscuredPrefs.HasKey("bestCourse2TimePref")){
				int bestCourseTimePref = ObscuredPrefs.GetInt("bestCourse2TimePref");
				ObscuredPrefs.SetInt("bestCourseTimePref", bestCourseTimePref);
			}
			bestTime1 = ObscuredPrefs.GetFloat ("bestTime2-1Pref");
			bestTime2 = ObscuredPrefs.GetFloat ("bestTime2-2Pref");
			bestTime3 = ObscuredPrefs.GetFloat ("bestTime2-3Pref");
			bestTime4 = ObscuredPrefs.GetFloat ("bestTime2-4Pref");
			bestTime5 = ObscuredPrefs.GetFloat ("bestTime2-5Pref");
			bestTime6 = ObscuredPrefs.GetFloat ("bestTime2-6Pref");
			bestTime7 = ObscuredPrefs.GetFloat ("bestTime2-7Pref");
			bestTime8 = ObscuredPrefs.GetFloat ("bestTime2-8Pref");
			bestTime9 = ObscuredPrefs.GetFloat ("bestTime2-9Pref");
		}
		ResetScores ();
		SetPars ();
		ObscuredPrefs.SetString ("courseTitlePref", title2);
		UnityEngine.SceneManagement.SceneManager.LoadScene ("2-1");
	}

	/// <summary>
	/// Course 3: 3+2+2+2+2+3+2+2+3 = 21, and 9 - 21 gives gold3 = -12.
	/// </summary>
	public int GetPar3(){
		par1 = par3_1;
		par2 = par3_2;
		par3 = par3_3;
		par4 = par3_4;
		par5 = par3_5;
		par6 = par3_6;
		par7 = par3_7;
		par8 = par3_8;
		par9 = par3_9;
		parTotal3 = par1 + par2 + par3 + par4 + par5 + par6 + par7 + par8 + par9;
		return parTotal3;
	}
	
	/// <summary>
	/// Same steps as Course1, using course 3's keys, gold3, title3 and scene 3-1.
	/// </summary>
	public void Course3(){
		if(msm.gameMode == 1){
			parTotal = GetPar3 ();
			//Checks for display on course complete screen
			ObscuredPrefs.DeleteKey("bestScorePref");
			if(ObscuredPrefs.HasKey("bestScore3")){
				int bestScorePref = ObscuredPrefs.GetInt("bestScore3");
				ObscuredPrefs.SetInt("bestScorePref", bestScorePref);
			}
			ObscuredPrefs.SetInt ("goldPref", gold3);
		}
		else if(msm.gameMode == 2){
			ObscuredPrefs.DeleteKey("bestCourseTimePref");
			if(ObscuredPrefs.HasKey("bestCourse3TimePref")){
				int bestCourseTimePref = ObscuredPrefs.GetInt("bestCourse3TimePref");
				ObscuredPrefs.SetInt("bestCourseTimePref", bestCourseTimePref);
			}
			bestTime1 = ObscuredPrefs.GetFloat ("bestTime3-1Pref");
			bestTime2 = ObscuredPrefs.GetFloat ("bestTime3-2Pref");
			bestTime3 = ObscuredPrefs.GetFloat ("bestTime3-3Pref");
			bestTime4 = ObscuredPrefs.GetFloat ("bestTime3-4Pref");
			bestTime5 = ObscuredPrefs.GetFloat ("bestTime3-5Pref");
			bestTime6 = ObscuredPrefs.GetFloat ("bestTime3-6Pref");
			bestTime7 = ObscuredPrefs.GetFloat ("bestTime3-7Pref");
			bestTime8 = ObscuredPrefs.GetFloat ("bestTime3-8Pref");
			bestTime9 = ObscuredPrefs.GetFloat ("bestTime3-9Pref");
		}
		ResetScores ();
		SetPars ();
		ObscuredPrefs.SetString ("courseTitlePref", title3);
		UnityEngine.SceneManagement.SceneManager.LoadScene ("3-1");
	}

	/// <summary>
	/// Course 4: 2+2+2+2+2+3+2+2+3 = 20, and 9 - 20 gives gold4 = -11.
	/// </summary>
	public int GetPar4(){
		par1 = par4_1;
		par2 = par4_2;
		par3 = par4_3;
		par4 = par4_4;
		par5 = par4_5;
		par6 = par4_6;
		par7 = par4_7;
		par8 = par4_8;
		par9 = par4_9;
		parTotal4 = par1 + par2 + par3 + par4 + par5 + par6 + par7 + par8 + par9;
		return parTotal4;
	}
	
	/// <summary>
	/// Same steps as Course1, using course 4's keys, gold4, title4 and scene 4-1.
	/// </summary>
	public void Course4(){
		if(msm.gameMode == 1){
			parTotal = GetPar4 ();
			//Checks for display on course complete screen
			ObscuredPrefs.DeleteKey("bestScorePref");
			if(ObscuredPrefs.HasKey("bestScore4")){
				int bestScorePref = ObscuredPrefs.GetInt("bestScore4");
				ObscuredPrefs.SetInt("bestScorePref", bestScorePref);
			}
			ObscuredPrefs.SetInt ("goldPref", gold4);
		}
		else if(msm.gameMode == 2){
			ObscuredPrefs.DeleteKey("bestCourseTimePref");
			if(ObscuredPrefs.HasKey("bestCourse4TimePref")){
				int bestCourseTimePref = ObscuredPrefs.GetInt("bestCourse4TimePref");
				ObscuredPrefs.SetInt("bestCourseTimePref", bestCourseTimePref);
			}
			bestTime1 = ObscuredPrefs.GetFloat ("bestTime4-1Pref");
			bestTime2 = ObscuredPrefs.GetFloat ("bestTime4-2Pref");
			bestTime3 = ObscuredPrefs.GetFloat ("bestTime4-3Pref");
			bestTime4 = ObscuredPrefs.GetFloat ("bestTime4-4Pref");
			bestTime5 = ObscuredPrefs.GetFloat ("bestTime4-5Pref");
			bestTime6 = ObscuredPrefs.GetFloat ("bestTime4-6Pref");
			bestTime7 = ObscuredPrefs.GetFloat ("bestTime4-7Pref");
			bestTime8 = ObscuredPrefs.GetFloat ("bestTime4-8Pref");
			bestTime9 = ObscuredPrefs.GetFloat ("bestTime4-9Pref");
		}
		ResetScores ();
		SetPars ();
		ObscuredPrefs.SetString ("courseTitlePref", title4);
		UnityEngine.SceneManagement.SceneManager.LoadScene ("4-1");
	}

	/// <summary>
	/// Course 5: 2+3+2+2+3+2+2+3+3 = 22, and 9 - 22 gives gold5 = -13.
	/// </summary>
	public int GetPar5(){
		par1 = par5_1;
		par2 = par5_2;
		par3 = par5_3;
		par4 = par5_4;
		par5 = par5_5;
		par6 = par5_6;
		par7 = par5_7;
		par8 = par5_8;
		par9 = par5_9;
		parTotal5 = par1 + par2 + par3 + par4 + par5 + par6 + par7 + par8 + par9;
		return parTotal5;
	}
	
	/// <summary>
	/// Same steps as Course1, using course 5's keys, gold5, title5 and scene 5-1.
	/// </summary>
	public void Course5(){
		if(msm.gameMode == 1){
			parTotal = GetPar5 ();
			//Checks for display on course complete screen
			ObscuredPrefs.DeleteKey("bestScorePref");
			if(ObscuredPrefs.HasKey("bestScore5")){
				int bestScorePref = ObscuredPrefs.GetInt("bestScore5");
				ObscuredPrefs.SetInt("bestScorePref", bestScorePref);
			}
			ObscuredPrefs.SetInt ("goldPref", gold5);
		}
		else if(msm.gameMode == 2){
			ObscuredPrefs.DeleteKey("bestCourseTimePref");
			if(ObscuredPrefs.HasKey("bestCourse5TimePref")){
				int bestCourseTimePref = ObscuredPrefs.GetInt("bestCourse5TimePref");
				ObscuredPrefs.SetInt("bestCourseTimePref", bestCourseTimePref);
			}
			bestTime1 = ObscuredPrefs.GetFloat ("bestTime5-1Pref");
			bestTime2 = ObscuredPrefs.GetFloat ("bestTime5-2Pref");
			bestTime3 = ObscuredPrefs.GetFloat ("bestTime5-3Pref");
			bestTime4 = ObscuredPrefs.GetFloat ("bestTime5-4Pref");
			bestTime5 = ObscuredPrefs.GetFloat ("bestTime5-5Pref");
			bestTime6 = ObscuredPrefs.GetFloat ("bestTime5-6Pref");
			bestTime7 = ObscuredPrefs.GetFloat ("bestTime5-7Pref");
			bestTime8 = ObscuredPrefs.GetFloat ("bestTime5-8Pref");
			bestTime9 = ObscuredPrefs.GetFloat ("bestTime5-9Pref");
		}
		ResetScores ();
		SetPars ();
		ObscuredPrefs.SetString ("courseTitlePref", title5);
		UnityEngine.SceneManagement.SceneManager.LoadScene ("5-1");
	}

	/// <summary>
	/// Course 6: 2+2+2+2+2+2+2+3+3 = 20, and 9 - 20 gives gold6 = -11.
	/// </summary>
	public int GetPar6(){
		par1 = par6_1;
		par2 = par6_2;
		par3 = par6_3;
		par4 = par6_4;
		par5 = par6_5;
		par6 = par6_6;
		par7 = par6_7;
		par8 = par6_8;
		par9 = par6_9;
		parTotal6 = par1 + par2 + par3 + par4 + par5 + par6 + par7 + par8 + par9;
		return parTotal6;
	}
	
	/// <summary>
	/// Same steps as Course1, using course 6's keys, gold6, title6 and scene 6-1.
	/// </summary>
	public void Course6(){
		if(msm.gameMode == 1){
			parTotal = GetPar6 ();
			//Checks for display on course complete screen
			ObscuredPrefs.DeleteKey("bestScorePref");
			if(ObscuredPrefs.HasKey("bestScore6")){
				int bestScorePref = ObscuredPrefs.GetInt("bestScore6");
				ObscuredPrefs.SetInt("bestScorePref", bestScorePref);
			}
			ObscuredPrefs.SetInt ("goldPref", gold6);
		}
		else if(msm.gameMode == 2){
			ObscuredPrefs.DeleteKey("bestCourseTimePref");
			if(ObscuredPrefs.HasKey("bestCourse6TimePref")){
				int bestCourseTimePref = ObscuredPrefs.GetInt("bestCourse6TimePref");
				ObscuredPrefs.SetInt("bestCourseTimePref", bestCourseTimePref);
			}
			bestTime1 = ObscuredPrefs.GetFloat ("bestTime6-1Pref");
			bestTime2 = ObscuredPrefs.GetFloat ("bestTime6-2Pref");
			bestTime3 = ObscuredPrefs.GetFloat ("bestTime6-3Pref");
			bestTime4 = ObscuredPrefs.GetFloat ("bestTime6-4Pref");
			bestTime5 = ObscuredPrefs.GetFloat ("bestTime6-5Pref");
			bestTime6 = ObscuredPrefs.GetFloat ("bestTime6-6Pref");
			bestTime7 = ObscuredPrefs.GetFloat ("bestTime6-7Pref");
			bestTime8 = ObscuredPrefs.GetFloat ("bestTime6-8Pref");
			bestTime9 = ObscuredPrefs.GetFloat ("bestTime6-9Pref");
		}
		ResetScores ();
		SetPars ();
		ObscuredPrefs.SetString ("courseTitlePref", title6);
		UnityEngine.SceneManagement.SceneManager.LoadScene ("6-1");
	}

	/// <summary>
	/// Course 7 has the same hole pars as course 6, so it also totals 20, with gold7 = -11.
	/// </summary>
	public int GetPar7(){
		par1 = par7_1;
		par2 = par7_2;
		par3 = par7_3;
		par4 = par7_4;
		par5 = par7_5;
		par6 = par7_6;
		par7 = par7_7;
		par8 = par7_8;
		par9 = par7_9;
		parTotal7 = par1 + par2 + par3 + par4 + par5 + par6 + par7 + par8 + par9;
		return parTotal7;
	}
	
	/// <summary>
	/// Same steps as Course1, using course 7's keys, gold7, title7 and scene 7-1.
	/// </summary>
	public void Course7(){
		if(msm.gameMode == 1){
			parTotal = GetPar7 ();
			//Checks for display on course complete screen
			ObscuredPrefs.DeleteKey("bestScorePref");
			if(ObscuredPrefs.HasKey("bestScore7")){
				int bestScorePref = ObscuredPrefs.GetInt("bestScore7");
				ObscuredPrefs.SetInt("bestScorePref", bestScorePref);
			}
			ObscuredPrefs.SetInt ("goldPref", gold7);
		}
		else if(msm.gameMode == 2){
			ObscuredPrefs.DeleteKey("bestCourseTimePref");
			if(ObscuredPrefs.HasKey("bestCourse7TimePref")){
				int bestCourseTimePref = ObscuredPrefs.GetInt("bestCourse7TimePref");
				ObscuredPrefs.SetInt("bestCourseTimePref", bestCourseTimePref);
			}
			bestTime1 = ObscuredPrefs.GetFloat ("bestTime7-1Pref");
			bestTime2 = ObscuredPrefs.GetFloat ("bestTime7-2Pref");
			bestTime3 = ObscuredPrefs.GetFloat ("bestTime7-3Pref");
			bestTime4 = ObscuredPrefs.GetFloat ("bestTime7-4Pref");
			bestTime5 = ObscuredPrefs.GetFloat ("bestTime7-5Pref");
			bestTime6 = ObscuredPrefs.GetFloat ("bestTime7-6Pref");
			bestTime7 = ObscuredPrefs.GetFloat ("bestTime7-7Pref");
			bestTime8 = ObscuredPrefs.GetFloat ("bestTime7-8Pref");
			bestTime9 = ObscuredPrefs.GetFloat ("bestTime7-9Pref");
		}
		ResetScores ();
		SetPars ();
		ObscuredPrefs.SetString ("courseTitlePref", title7);
		UnityEngine.SceneManagement.SceneManager.LoadScene ("7-1");
	}

	/// <summary>
	/// Course 8: 2+3+3+2+2+2+2+2+3 = 21, and 9 - 21 gives gold8 = -12.
	/// </summary>
	public int GetPar8(){
		par1 = par8_1;
		par2 = par8_2;
		par3 = par8_3;
		par4 = par8_4;
		par5 = par8_5;
		par6 = par8_6;
		par7 = par8_7;
		par8 = par8_8;
		par9 = par8_9;
		parTotal8 = par1 + par2 + par3 + par4 + par5 + par6 + par7 + par8 + par9;
		return parTotal8;
	}
	
	/// <summary>
	/// Same steps as Course1, using course 8's keys, gold8, title8 and scene 8-1.
	/// </summary>
	public void Course8(){
		if(msm.gameMode == 1){
			parTotal = GetPar8 ();
			//Checks for display on course complete screen
			ObscuredPrefs.DeleteKey("bestScorePref");
			if(ObscuredPrefs.HasKey("bestScore8")){
				int bestScorePref = ObscuredPrefs.GetInt("bestScore8");
				ObscuredPrefs.SetInt("bestScorePref", bestScorePref);
			}
			ObscuredPrefs.SetInt ("goldPref", gold8);
		}
		else if(msm.gameMode == 2){
			ObscuredPrefs.DeleteKey("bestCourseTimePref");
			if(ObscuredPrefs.HasKey("bestCourse8TimePref")){
				int bestCourseTimePref = ObscuredPrefs.GetInt("bestCourse8TimePref");
				ObscuredPrefs.SetInt("bestCourseTimePref", bestCourseTimePref);
			}
			bestTime1 = ObscuredPrefs.GetFloat ("bestTime8-1Pref");
			bestTime2 = ObscuredPrefs.GetFloat ("bestTime8-2Pref");
			bestTime3 = ObscuredPrefs.GetFloat ("bestTime8-3Pref");
			bestTime4 = ObscuredPrefs.GetFloat ("bestTime8-4Pref");
			bestTime5 = ObscuredPrefs.GetFloat ("bestTime8-5Pref");
			bestTime6 = ObscuredPrefs.GetFloat ("bestTime8-6Pref");
			bestTime7 = ObscuredPrefs.GetFloat ("bestTime8-7Pref");
			bestTime8 = ObscuredPrefs.GetFloat ("bestTime8-8Pref");
			bestTime9 = ObscuredPrefs.GetFloat ("bestTime8-9Pref");
		}
		ResetScores ();
		SetPars ();
		ObscuredPrefs.SetString ("courseTitlePref", title8);
		UnityEngine.SceneManagement.SceneManager.LoadScene ("8-1");
	}

	/// <summary>
	/// Course 9: 3+2+2+3+3+2+2+3+3 = 23, the highest total here, and 9 - 23 gives gold9 = -14.
	/// </summary>
	public int GetPar9(){
		par1 = par9_1;
		par2 = par9_2;
		par3 = par9_3;
		par4 = par9_4;
		par5 = par9_5;
		par6 = par9_6;
		par7 = par9_7;
		par8 = par9_8;
		par9 = par9_9;
		parTotal9 = par1 + par2 + par3 + par4 + par5 + par6 + par7 + par8 + par9;
		return parTotal9;
	}
	
	/// <summary>
	/// Same steps as Course1, using course 9's keys, gold9, title9 and scene 9-1.
	/// </summary>
	public void Course9(){
		if(msm.gameMode == 1){
			parTotal = GetPar9 ();
			//Checks for display on course complete screen
			ObscuredPrefs.DeleteKey("bestScorePref");
			if(ObscuredPrefs.HasKey("bestScore9")){
				int bestScorePref = ObscuredPrefs.GetInt("bestScore9");
				ObscuredPrefs.SetInt("bestScorePref", bestScorePref);
			}
			ObscuredPrefs.SetInt ("goldPref", gold9);
		}
		else if(msm.gameMode == 2){
			ObscuredPrefs.DeleteKey("bestCourseTimePref");
			if(ObscuredPrefs.HasKey("bestCourse9TimePref")){
				int bestCourseTimePref = ObscuredPrefs.GetInt("bestCourse9TimePref");
				ObscuredPrefs.SetInt("bestCourseTimePref", bestCourseTimePref);
			}
			bestTime1 = ObscuredPrefs.GetFloat ("bestTime9-1Pref");
			bestTime2 = ObscuredPrefs.GetFloat ("bestTime9-2Pref");
			bestTime3 = ObscuredPrefs.GetFloat ("bestTime9-3Pref");
			bestTime4 = ObscuredPrefs.GetFloat ("bestTime9-4Pref");
			bestTime5 = ObscuredPrefs.GetFloat ("bestTime9-5Pref");
			bestTime6 = ObscuredPrefs.GetFloat ("bestTime9-6Pref");
			bestTime7 = ObscuredPrefs.GetFloat ("bestTime9-7Pref");
			bestTime8 = ObscuredPrefs.GetFloat ("bestTime9-8Pref");
			bestTime9 = ObscuredPrefs.GetFloat ("bestTime9-9Pref");
		}
		ResetScores ();
		SetPars ();
		ObscuredPrefs.SetString ("courseTitlePref", title9);
		UnityEngine.SceneManagement.SceneManager.LoadScene ("9-1");
	}

	/// <summary>
	/// Course 10: 2+2+2+3+3+2+2+3+3 = 22, and 9 - 22 gives gold10 = -13.
	/// </summary>
	public int GetPar10(){
		par1 = par10_1;
		par2 = par10_2;
		par3 = par10_3;
		par4 = par10_4;
		par5 = par10_5;
		par6 = par10_6;
		par7 = par10_7;
		par8 = par10_8;
		par9 = par10_9;
		parTotal10 = par1 + par2 + par3 + par4 + par5 + par6 + par7 + par8 + par9;
		return parTotal10;
	}
	
	/// <summary>
	/// Same steps as Course1, using course 10's keys, gold10, title10 and scene 10-1.
	/// </summary>
	public void Course10(){
		if(msm.gameMode == 1){
			parTotal = GetPar10 ();
			//Checks for display on course complete screen
			ObscuredPrefs.DeleteKey("bestScorePref");
			// The key number follows the course number directly (bestScore10), unlike the hole
			// keys, which use course-hole pairs such as bestTime10-3Pref.
			if(ObscuredPrefs.HasKey("bestScore10")){
				int bestScorePref = ObscuredPrefs.GetInt("bestScore10");
				ObscuredPrefs.SetInt("bestScorePref", bestScorePref);
			}
			ObscuredPrefs.SetInt ("goldPref", gold10);
		}
		else if(msm.gameMode == 2){
			ObscuredPrefs.DeleteKey("bestCourseTimePref");
			if(ObscuredPrefs.HasKey("bestCourse10TimePref")){
				int bestCourseTimePref = ObscuredPrefs.GetInt("bestCourse10TimePref");
				ObscuredPrefs.SetInt("bestCourseTimePref", bestCourseTimePref);
			}
			bestTime1 = ObscuredPrefs.GetFloat ("bestTime10-1Pref");
			bestTime2 = ObscuredPrefs.GetFloat ("bestTime10-2Pref");
			bestTime3 = ObscuredPrefs.GetFloat ("bestTime10-3Pref");
			bestTime4 = ObscuredPrefs.GetFloat ("bestTime10-4Pref");
			bestTime5 = ObscuredPrefs.GetFloat ("bestTime10-5Pref");
			bestTime6 = ObscuredPrefs.GetFloat ("bestTime10-6Pref");
			bestTime7 = ObscuredPrefs.GetFloat ("bestTime10-7Pref");
			bestTime8 = ObscuredPrefs.GetFloat ("bestTime10-8Pref");
			bestTime9 = ObscuredPrefs.GetFloat ("bestTime10-9Pref");
		}
		ResetScores ();
		SetPars ();
		ObscuredPrefs.SetString ("courseTitlePref", title10);
		UnityEngine.SceneManagement.SceneManager.LoadScene ("10-1");
	}

	/// <summary>
	/// Course 11: 2+3+2+2+2+3+2+3+3 = 22, and 9 - 22 gives gold11 = -13.
	/// </summary>
	public int GetPar11(){
		par1 = par11_1;
		par2 = par11_2;
		par3 = par11_3;
		par4 = par11_4;
		par5 = par11_5;
		par6 = par11_6;
		par7 = par11_7;
		par8 = par11_8;
		par9 = par11_9;
		parTotal11 = par1 + par2 + par3 + par4 + par5 + par6 + par7 + par8 + par9;
		return parTotal11;
	}
	
	/// <summary>
	/// Same steps as Course1, using course 11's keys, gold11, title11 and scene 11-1.
	/// </summary>
	public void Course11(){
		if(msm.gameMode == 1){
			parTotal = GetPar11 ();
			//Checks for display on course complete screen
			ObscuredPrefs.DeleteKey("bestScorePref");
			if(ObscuredPrefs.HasKey("bestScore11")){
				int bestScorePref = ObscuredPrefs.GetInt("bestScore11");
				ObscuredPrefs.SetInt("bestScorePref", bestScorePref);
			}
			ObscuredPrefs.SetInt ("goldPref", gold11);
		}
		else if(msm.gameMode == 2){
			ObscuredPrefs.DeleteKey("bestCourseTimePref");
			if(ObscuredPrefs.HasKey("bestCourse11TimePref")){
				int bestCourseTimePref = ObscuredPrefs.GetInt("bestCourse11TimePref");
				ObscuredPrefs.SetInt("bestCourseTimePref", bestCourseTimePref);
			}
			bestTime1 = ObscuredPrefs.GetFloat ("bestTime11-1Pref");
			bestTime2 = ObscuredPrefs.GetFloat ("bestTime11-2Pref");
			bestTime3 = ObscuredPrefs.GetFloat ("bestTime11-3Pref");
			bestTime4 = ObscuredPrefs.GetFloat ("bestTime11-4Pref");
			bestTime5 = ObscuredPrefs.GetFloat ("bestTime11-5Pref");
			bestTime6 = ObscuredPrefs.GetFloat ("bestTime11-6Pref");
			bestTime7 = ObscuredPrefs.GetFloat ("bestTime11-7Pref");
			bestTime8 = ObscuredPrefs.GetFloat ("bestTime11-8Pref");
			bestTime9 = ObscuredPrefs.GetFloat ("bestTime11-9Pref");
		}
		ResetScores ();
		SetPars ();
		ObscuredPrefs.SetString ("courseTitlePref", title11);
		// As in every CourseN, the scene load comes after all the pref writes above.
		UnityEngine.SceneManagement.SceneManager.LoadScene ("11-1");
	}
}
