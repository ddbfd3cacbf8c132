/*
 * A single persistent practice manager that plays holes in random order. Of the copies in the
 * scene, the first one becomes instance and later ones destroy themselves. StartPractice lists
 * every hole of the unlocked sections (for example, two unlocked sections give eighteen names,
 * "1-1" to "2-9"), shuffles them and loads the first. LoadNextPracticeLevel walks the list, and
 * when it reaches the end it reshuffles until the new first hole differs from the one just played.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;


public class PracticeManager : MonoBehaviour {

	public List<string> scenes;

	public static PracticeManager instance = null;

	int indexMax;
	int indexCurrent;
	string firstScene;
	string lastScene;

	public int perfectCount;

	void Start () {
		if(instance == null){
			instance = this;
		} else if (instance != this){
			Destroy(gameObject);
		}

		DontDestroyOnLoad(gameObject);
	}

	
	void CreateOrderedList(){

		int unlockedSections;

		if(ObscuredPrefs.HasKey("unlockedPref")){
			unlockedSections = ObscuredPrefs.GetInt("unlockedPref");
		}
		else {
			// With no saved unlock value, only section 1 is used.
			unlockedSections = 1;
		}

		scenes = new List<string>();

		for(int i = 1; i <= unlockedSections; i++){
			for(int j = 1; j <= 9; j++){
				string level = i.ToString() + "-" + j.ToString();
				scenes.Add(level);
			}
		}
	}

	public void StartPractice(){
		CreatePracticeList();
		SceneManager.LoadScene(firstScene);
	}

	void CreatePracticeList(){

		perfectCount = 0;

		scenes.Clear();
		CreateOrderedList();
		indexMax = scenes.Count - 1;
		indexCurrent = 0;

		Shuffle(scenes);

		firstScene = scenes[0];
		lastScene = scenes[indexMax];
	}

	public void LoadNextPracticeLevel(){

		// An empty list means practice was never set up, so a fresh shuffled run is started.
		if(scenes.Count == 0){
			StartPractice();
		} else if(indexCurrent < indexMax){
			indexCurrent++;
			SceneManager.LoadScene(scenes[indexCurrent]);
		} else if(indexCurrent == indexMax){

			lastScene = scenes[indexMax];

			Shuffle(scenes);

			indexCurrent = 0;
			firstScene = scenes[indexCurrent];

			while(firstScene == lastScene){
				Shuffle(scenes);
				firstScene = scenes[indexCurrent];
			}

			firstScene = scenes[indexCurrent];
			lastScene = scenes[indexMax];
			SceneManager.LoadScene(firstScene);
		}
	}

	void Shuffle(List<string> myList){

		for (int i = 0; i < myList.Count; i++){

			string temp = myList[i];
			// Fisher–Yates: each slot swaps with a random slot from itself to the end, since the
			// int Random.Range leaves out the upper bound.
			int rnd = Random.Range(i, myList.Count);
			myList[i] = myList[rnd];
			myList[rnd] = temp;
		}
	}
}
