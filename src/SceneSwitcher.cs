/*
 * Keeps the menu panels of one Unity scene as GameObjects and switches between them by activating
 * and deactivating them rather than by loading scenes. Start hides the four panels and reopens the
 * one that GameConstants.lastLevelIndex names. Each Load method hides the panel passed in and
 * shows its target.
 */
using UnityEngine;

public class SceneSwitcher : MonoBehaviour 
{

	public GameObject MainMenuScene;
	public GameObject LevelSelectionScene;
	public GameObject ModeSelectionScene;
	public GameObject CarSelectionScene;
	public GameObject LoadingBackground;
	// Use this for initialization
	void Start () 
	{
		MainMenuScene.SetActive (false);
		LevelSelectionScene.SetActive (false);
		CarSelectionScene.SetActive (false);
		ModeSelectionScene.SetActive (false);

		// 0 opens the main menu, 1 car selection and 2 level selection; any other value leaves
		// every panel hidden. Resetting the index to 0 afterwards means the choice applies to one
		// Start only.
		if (GameConstants.lastLevelIndex == 0) 
		{
			MainMenuScene.SetActive(true); 
		} 
		else if(GameConstants.lastLevelIndex == 1) 
		{
			CarSelectionScene.SetActive(true); 
		} else if(GameConstants.lastLevelIndex == 2)
		{
			LevelSelectionScene.SetActive(true); 
		}
		// set lastLevelIndex to main menu by default
		GameConstants.lastLevelIndex = 0;
	}

	public void ShowLoading(bool s)
	{
		LoadingBackground.SetActive (s);

	}
	public void LoadMainMenuScene(GameObject currentScene)
	{
		currentScene.SetActive (false);
		MainMenuScene.SetActive (true);
	}

	public void LoadLevelSelectionScene(GameObject currentScene)
	{
		currentScene.SetActive (false);
		LevelSelectionScene.SetActive (true);
	}

	public void LoadModeSelectionScene(GameObject currentScene)
	{
		currentScene.SetActive (false);
		ModeSelectionScene.SetActive (true);
	}
	public void LoadCarSelectionScene(GameObject currentScene)
	{
		currentScene.SetActive (false);
		CarSelectionScene.SetActive (true);
	}

	/// <summary>
	/// Only hides the caller; no panel is shown.
	/// </summary>
	public void LoadGamePlayScene(GameObject currentScene)
	{
		currentScene.SetActive (false);
	}

	public GameObject GetMainMenuScene () 
	{
		return MainMenuScene;
	}

	public GameObject GetLevelSelectionScene (){
		return LevelSelectionScene;
	}
	public GameObject GetCarSelectionScene (){
		return CarSelectionScene;
	}
}
