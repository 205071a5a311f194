/*
 * Sets up and runs one level chosen by GameManager.Instance.selected_Level, with levels 1 to 10
 * handled. Awake spawns the environment and the level prefab, shows the matching info panel and
 * moves the player to the spawned PlayerPosition. Start caches the Enemies, Items, LevelCamera, UI
 * and MiniMapCanvas objects that Update and the coroutines share, so it must run before them.
 * Update treats an empty Enemies container as the level's end and runs that level's ending: a
 * delayed Win, or a cutscene through the level camera with the HUD hidden. Time.timeScale acts as
 * the pause switch throughout, set to 0 while a panel is up and back to 1 by the button handlers.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class Gameplay : MonoBehaviour {
	public static int adsCounter;
	public GameObject PausePanel;
	public GameObject LevelSucessPanel;
	public GameObject LevelFailedPanel;
	public GameObject ObjectivePanel;
	/// <summary>
	/// Spawned in Awake only while environmentInstantiate is true.
	/// </summary>
	public GameObject environment;
	private GameObject enemies,ui,minimap;
	public GameObject player;
	private GameObject items;
	private GameObject levelCamera;

	/// <summary>
	/// Update keeps firing every frame while Enemies is empty, so this flag makes the one-off
	/// endings of levels 3 to 6 start only once.
	/// </summary>
	private bool itemCollected = false;

	public bool environmentInstantiate=true;

	/// <summary>
	/// Level n uses element n-1, so the array needs at least as many entries as the highest level
	/// played; levelInformationCanvas needs the same number of children.
	/// </summary>
	public GameObject[] levelToInstantiate;
	public GameObject levelInformationCanvas;

	private Transform playerPosition;
	private Text objectiveText;

	/// <summary>
	/// Static so other scripts can read it without a reference; Start sets it false and
	/// ObjectivePanelOkBtn sets it true.
	/// </summary>
	public static bool timer;

	void Awake()
	{
		if(environmentInstantiate)
		{
		Instantiate (environment);
		}
		
		// Level n spawns levelToInstantiate[n-1] and shows child n-1 of the info canvas; for
		// example, level 3 spawns element 2 and shows the third child. A level outside 1 to 10
		// spawns nothing.
		if(GameManager.Instance.selected_Level==1)
		{
			Instantiate (levelToInstantiate[0]);
			levelInformationCanvas.transform.GetChild (0).gameObject.SetActive (true);
		}
		else if(GameManager.Instance.selected_Level==2)
		{
			Instantiate (levelToInstantiate[1]);
			levelInformationCanvas.transform.GetChild (1).gameObject.SetActive (true);
		}
		else if(GameManager.Instance.selected_Level==3)
		{
			Instantiate (levelToInstantiate[2]);
			levelInformationCanvas.transform.GetChild (2).gameObject.SetActive (true);
		}
		else if(GameManager.Instance.selected_Level==4)
		{
			Instantiate (levelToInstantiate[3]);
			levelInformationCanvas.transform.GetChild (3).gameObject.SetActive (true);
		}
		else if(GameManager.Instance.selected_Level==5)
		{
			Instantiate (levelToInstantiate[4]);
			levelInformationCanvas.transform.GetChild (4).gameObject.SetActive (true);
		}
		else if(GameManager.Instance.selected_Level==6)
		{
			Instantiate (levelToInstantiate[5]);
			levelInformationCanvas.transform.GetChild (5).gameObject.SetActive (true);
		}
		else if(GameManager.Instance.selected_Level==7)
		{
			Instantiate (levelToInstantiate[6]);
			levelInformationCanvas.transform.GetChild (6).gameObject.SetActive (true);
		}
		else if(GameManager.Instance.selected_Level==8)
		{
			Instantiate (levelToInstantiate[7]);
			levelInformationCanvas.transform.GetChild (7).gameObject.SetActive (true);
		}
		else if(GameManager.Instance.selected_Level==9)
		{
			Instantiate (levelToInstantiate[8]);
			levelInformationCanvas.transform.GetChild (8).gameObject.SetActive (true);
		}
		else if(GameManager.Instance.selected_Level==10)
		{
			Instantiate (levelToInstantiate[9]);
			levelInformationCanvas.transform.GetChild (9).gameObject.SetActive (true);
		}

		// The lookup runs after the level prefab is spawned, so it finds the spawn point inside
		// that level; if none is active, Find returns null and this line throws.
		playerPosition = GameObject.Find ("PlayerPosition").transform;
	 
		player.transform.position = playerPosition.position;
	}

	void Start () {

		// PlayerPrefs.GetInt returns 0 for a missing key, so an unset Sound preference also mutes
		// the game.
		if (PlayerPrefs.GetInt("Sound") == 0)
		{
			AudioListener.volume = 0;
			GameObject.Find ("BGSound").GetComponent<AudioSource>().enabled = false;
		}

		timer = false;

		// Levels 4, 6, 8 and 9 skip the objective panel and start an intro coroutine below
		// instead; Time.timeScale is reset to 1 only on this branch.
		if(GameManager.Instance.selected_Level!=4 && GameManager.Instance.selected_Level!=6 && GameManager.Instance.selected_Level!=8 && GameManager.Instance.selected_Level!=9)
		{
				Time.timeScale = 1;
				ObjectivePanel.SetActive (true);
				// The panel is activated first because GameObject.Find inside ObjectiveText only
				// finds active objects.
				ObjectiveText ();
		}
		
		

		enemies = GameObject.Find ("Enemies");
		items = GameObject.Find ("Items");
		levelCamera = GameObject.Find ("LevelCamera");
        ui = GameObject.Find("UI");
		minimap = GameObject.Find("MiniMapCanvas");

		// The coroutines are started after the lookups above because they use levelCamera, items
		// and enemies.
		if(GameManager.Instance.selected_Level==4)
			StartCoroutine (level4 ());

		if(GameManager.Instance.selected_Level==6)
			StartCoroutine (level6 ());

		if(GameManager.Instance.selected_Level==8)
			StartCoroutine (level8 ());

		if(GameManager.Instance.selected_Level==9)
			StartCoroutine (level9 ());
	}

	void Update () {

		// childCount also counts inactive children, so enemies that are still disabled before an
		// intro keep this check false.
		if(enemies.transform.childCount<=0)
		{
			if (GameManager.Instance.selected_Level == 1 || GameManager.Instance.selected_Level == 2)
			{
				Invoke ("Win", 2f);
			}

			// Levels 3 and 5 share the same camera ending.
			if (GameManager.Instance.selected_Level == 3 && !itemCollected)
			{
				StartCoroutine (levelCameraOnOff ());
				itemCollected = true;
			}

			if (GameManager.Instance.selected_Level == 4 && !itemCollected)
			{
				// Level 4 ending: the Girl animation, the level camera and Win after 4 seconds.
				GameObject.Find("Girl").GetComponent<Animator>().Play("RunningDanceLoop");

				levelCamera.transform.GetChild(0).gameObject.SetActive(true);

				Invoke ("Win", 4f);

				itemCollected = true;
			}

			if (GameManager.Instance.selected_Level == 5 && !itemCollected)
			{
				StartCoroutine (levelCameraOnOff ());

				itemCollected = true;
			}

			if (GameManager.Instance.selected_Level == 6 && !itemCollected)
			{
				// Level 6 ending: HUD hidden, level camera shown and Win after 5 seconds.
				ScreenGUIOff();

				levelCamera.transform.GetChild(0).gameObject.SetActive(true);

				GameObject.Find("Companion").GetComponent<Animator>().Play("CheerJump");
				Invoke ("Win", 5f);

				itemCollected = true;
			}

			if (GameManager.Instance.selected_Level == 7 || GameManager.Instance.selected_Level == 8 || GameManager.Instance.selected_Level == 9 || GameManager.Instance.selected_Level == 10)
			{
				Invoke ("Win", 2f);
			}
		}
	}

	///////////////////////LEVELS:

	IEnumerator levelCameraOnOff()
	{
		// Ending for levels 3 and 5: hides the HUD, reveals the first child of Items and shows the
		// level camera, then opens the Information panel and freezes time until
		// InformationPanelOkBtn restores both.
		ScreenGUIOff();

		items.transform.GetChild (0).gameObject.SetActive (true);

		levelCamera.transform.GetChild(0).gameObject.SetActive(true);

		// WaitForSeconds counts scaled time, so this wait only passes while Time.timeScale is
		// above 0.
		yield return new WaitForSeconds (6f);

		levelCamera.transform.GetChild(0).gameObject.SetActive(false);

		//mission passed screen
		GameObject.Find ("Information").transform.GetChild (0).gameObject.SetActive (true);

		Time.timeScale = 0;
	}

	IEnumerator level4()
	{
		// Intro for level 4: a 4-second camera shot, then the Public object is removed and the
		// Information panel is shown with time frozen.
		ScreenGUIOff();

		levelCamera.transform.GetChild (0).gameObject.SetActive (true);

		yield return new WaitForSeconds (4f);

		levelCamera.transform.GetChild (0).gameObject.SetActive (false);

		Destroy (GameObject.Find ("Public"));

		GameObject.Find ("Information").transform.GetChild (0).gameObject.SetActive (true);

		Time.timeScale = 0;

		// The loop runs in the same frame even though timeScale is now 0, so every enemy child is
		// active before the player closes the panel.
		for(int i=0;i<enemies.transform.childCount;i++)
		{
			enemies.transform.GetChild (i).gameObject.SetActive (true);
		}
	}

	IEnumerator level6()
	{
		// Intro for level 6, the same steps as level4 with a 3-second shot.
		ScreenGUIOff();

		levelCamera.transform.GetChild (0).gameObject.SetActive (true);

		yield return new WaitForSeconds (3f);

		levelCamera.transform.GetChild (0).gameObject.SetActive (false);

		Destroy (GameObject.Find ("Public"));

		GameObject.Find ("Information").transform.GetChild (0).gameObject.SetActive (true);

		Time.timeScale = 0;

		for(int i=0;i<enemies.transform.childCount;i++)
		{
			enemies.transform.GetChild (i).gameObject.SetActive (true);
		}
	}

	IEnumerator level8()
	{
		// Intro for level 8: after 2 seconds the items appear, and Public plays two animations 3
		// seconds apart; unlike the other intros, no enemies are activated here.
		ScreenGUIOff();

		levelCamera.transform.GetChild (0).gameObject.SetActive (true);

		yield return new WaitForSeconds (2f);

		for(int i=0;i<items.transform.childCount;i++)
		{
			items.transform.GetChild (i).gameObject.SetActive (true);
		}

		GameObject.Find ("Public").GetComponent<Animator>().Play("WalkInjuredRoot");

		yield return new WaitForSeconds (3f);

		GameObject.Find ("Public").GetComponent<Animator>().Play("ZombieDie");

		yield return new WaitForSeconds (2f);

		levelCamera.transform.GetChild (0).gameObject.SetActive (false);

		GameObject.Find ("Information").transform.GetChild (0).gameObject.SetActive (true);

		Time.timeScale = 0;
	}

	IEnumerator level9()
	{
		// Intro for level 9: a 3.2-second camera shot, then the Information panel with time frozen
		// and every enemy activated.
		ScreenGUIOff();

		levelCamera.transform.GetChild (0).gameObject.SetActive (true);

		yield return new WaitForSeconds (3.2f);

		levelCamera.transform.GetChild (0).gameObject.SetActive (false);

		GameObject.Find ("Information").transform.GetChild (0).gameObject.SetActive (true);

		Time.timeScale = 0;

		for(int i=0;i<enemies.transform.childCount;i++)
		{
			enemies.transform.GetChild (i).gameObject.SetActive (true);
		}
	}

	//////////////////////other:

	public void Win () {
		Debug.Log ("YouWin");
		// false marks the next level as unlocked in LevelSelection; winning level 3, for example,
		// stores level4 = false.
		PlayerPrefsXY.SetBool ("level" + (GameManager.Instance.selected_Level+1), false);
 		Time.timeScale = 0;
		LevelSucessPanel.SetActive (true);
	}

	public void Lose () {
		Time.timeScale = 0;
		LevelFailedPanel.SetActive (true);
	}

	public void Pause () {
		Time.timeScale = 0;
		PausePanel.SetActive (true);
	}

	public void Resume () {
		Time.timeScale = 1;
		PausePanel.SetActive (false);
	}

	public void LevelSelection () {
		// Time.timeScale persists across scene loads, so it is reset to 1 before leaving a paused
		// level.
		Time.timeScale = 1;
		SceneManager.LoadScene("LevelSelection");
	}

	public void Menu () {
		SceneManager.LoadScene("MainMenu");
	}

	public void ObjectiveText () {

		// Requires an active object named ObjectiveText; Start activates ObjectivePanel before
		// calling this.
		objectiveText = GameObject.Find ("ObjectiveText").GetComponent<Text> ();

		// Cleared first so a level outside 1 to 10 shows no text.
		objectiveText.text = "";

		if(GameManager.Instance.selected_Level==1)
		{
			objectiveText.text = "你刚到这个城市，到你的邻居那里去收集有关这个地方的信息";
		}
		else if(GameManager.Instance.selected_Level==2)
		{
			objectiveText.text = "Find and kill the Thugs";
		}
		else if(GameManager.Instance.selected_Level==3)
		{
			objectiveText.text = "你的皮箱被二五仔偷走了，在路上和二五仔打架找到皮箱";
		}
		else if(GameManager.Instance.selected_Level==4)
		{
			objectiveText.text = "  ";
		}
		else if(GameManager.Instance.selected_Level==5)
		{
			objectiveText.text = "找到二五仔，为你的生命而战";
		}
		else if(GameManager.Instance.selected_Level==6)
		{
			objectiveText.text = "";
		}
		else if(GameManager.Instance.selected_Level==7)
		{
			objectiveText.text = "你的朋友欠你的债，他会和你一起消灭二五仔";
		}
		else if(GameManager.Instance.selected_Level==8)
		{
			objectiveText.text = "他们正计划接管这座\n城市, 在他们制定计划之前，\n先到房子里把所有的工作 \n\t\t\t\t\t\t\t都按时做完";
		}
		else if(GameManager.Instance.selected_Level==9)
		{
			objectiveText.text = "所有的二五仔都被警告了你在水深火\n热中，赶走他们";
		}
		else if(GameManager.Instance.selected_Level==10)
		{
			objectiveText.text = "赶走了所有的人，城镇就是你的了";
		}
	
	}

	public void ObjectivePanelOkBtn () {
		ObjectivePanel.SetActive (false);
		timer = true;
	}

	public void InformationPanelOkBtn () {
		// Undoes the end state left by the cutscene coroutines: the panel is closed, the HUD is
		// shown and time runs again.
		GameObject.Find ("Information").transform.GetChild (0).gameObject.SetActive (false);
		ScreenGUIOn();
 		Time.timeScale = 1;
	}

	void ScreenGUIOff()
	{
		// Disabling the Canvas components hides the HUD without deactivating the objects, so
		// scripts on them keep running.
		ui.GetComponent<Canvas>().enabled = false;
		minimap.GetComponent<Canvas>().enabled = false;
	}

	void ScreenGUIOn()
	{
		ui.GetComponent<Canvas>().enabled = true;
		minimap.GetComponent<Canvas>().enabled = true;
	}


	
}
