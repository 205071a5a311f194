/*
 * Runs the level-select screen. Set_Scene decides which of the ten buttons under Levels can be
 * pressed, and the button handlers store the chosen level and load a scene after a three-second
 * loading screen. Unlock state comes from PlayerPrefsXY bools named level2 to level10, which
 * Gameplay.Win writes. In these bools false means unlocked, and a missing key reads as the default
 * true, meaning locked. The first button (child 0) is never changed, so level 1 keeps whatever
 * state the scene gives it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class LevelSelection : MonoBehaviour {

	public GameObject loading;
	public int numLevel;
	private GameObject lockImage;

	void Start () {
		Time.timeScale = 1;
		StartCoroutine (Set_Scene ());

		if(PlayerPrefs.GetInt("Sound") == 0)
		{
		GameObject.Find ("BGSound").GetComponent<AudioSource>().Stop();
		}
	}

	/// <summary>
	/// Every level loads the same Level1 scene; Gameplay reads selected_Level there to choose the
	/// level's content.
	/// </summary>
	public void levelToLoad (int a) {
		 numLevel = a;
		GameManager.Instance.selected_Level = a;
		Debug.Log (GameManager.Instance.selected_Level);
		StartCoroutine (LoadGamePlay ());
	}

	public void Back () {
		StartCoroutine (LoadModeSelection ());
	}

	IEnumerator LoadGamePlay()
	{
		// The loading overlay stays up for 3 seconds of scaled time; Start has set timeScale to 1,
		// so the wait passes.
		loading.SetActive (true);
		yield return new WaitForSeconds (3f);
		SceneManager.LoadScene("Level1");
	}

		IEnumerator LoadModeSelection()
	{
		Time.timeScale = 1;
		loading.SetActive (true);
		yield return new WaitForSeconds (3f);
		SceneManager.LoadScene("ModeSelection");
	}

	IEnumerator Set_Scene()
    {
		// The zero-second wait lets Start finish before the buttons are changed.
		yield return new WaitForSeconds (0f);

		// First pass: each locked level disables its button, which sits at child index level minus
		// one (level5 uses child 4).
		if (PlayerPrefsXY.GetBool ("level2", true) == true)
		{
			GameObject.Find ("Levels").transform.GetChild (1).GetComponent<Button>().interactable = false;
		}

		if (PlayerPrefsXY.GetBool ("level3", true) == true)
		{
			GameObject.Find ("Levels").transform.GetChild (2).GetComponent<Button>().interactable = false;
		}		

		if (PlayerPrefsXY.GetBool ("level4", true) == true)
		{
			GameObject.Find ("Levels").transform.GetChild (3).GetComponent<Button>().interactable = false;
		}

		if (PlayerPrefsXY.GetBool ("level5", true) == true)
		{
			GameObject.Find ("Levels").transform.GetChild (4).GetComponent<Button>().interactable = false;
		}

		if (PlayerPrefsXY.GetBool ("level6", true) == true)
		{
			GameObject.Find ("Levels").transform.GetChild (5).GetComponent<Button>().interactable = false;
		}

		if (PlayerPrefsXY.GetBool ("level7", true) == true)
		{
			GameObject.Find ("Levels").transform.GetChild (6).GetComponent<Button>().interactable = false;
		}

		if (PlayerPrefsXY.GetBool ("level8", true) == true)
		{
			GameObject.Find ("Levels").transform.GetChild (7).GetComponent<Button>().interactable = false;
		}

		if (PlayerPrefsXY.GetBool ("level9", true) == true)
		{
			GameObject.Find ("Levels").transform.GetChild (8).GetComponent<Button>().interactable = false;
		}

		if  (PlayerPrefsXY.GetBool ("level10", true) == true)
		{
			GameObject.Find ("Levels").transform.GetChild (9).GetComponent<Button>().interactable = false;
		}

		// Second pass: it checks the same keys for false, so each button 2 to 10 is set by exactly
		// one of the two passes.
		if (PlayerPrefsXY.GetBool ("level2", true) == false)
		{
			lockCheck (2);
			GameObject.Find ("Levels").transform.GetChild (1).GetComponent<Button>().interactable = true;
		}

		if (PlayerPrefsXY.GetBool ("level3", true) == false)
		{
			lockCheck (3);
			GameObject.Find ("Levels").transform.GetChild (2).GetComponent<Button>().interactable = true;
		}

		if (PlayerPrefsXY.GetBool ("level4", true) == false)
		{
			lockCheck (4);
			GameObject.Find ("Levels").transform.GetChild (3).GetComponent<Button>().interactable = true;
		}

		if (PlayerPrefsXY.GetBool ("level5", true) == false)
		{
			lockCheck (5);
			GameObject.Find ("Levels").transform.GetChild (4).GetComponent<Button>().interactable = true;
		}

		if (PlayerPrefsXY.GetBool ("level6", true) == false)
		{
			lockCheck (6);
			GameObject.Find ("Levels").transform.GetChild (5).GetComponent<Button>().interactable = true;
		}

		if (PlayerPrefsXY.GetBool ("level7", true) == false)
		{
			lockCheck (7);
			GameObject.Find ("Levels").transform.GetChild (6).GetComponent<Button>().interactable = true;
		}

		if (PlayerPrefsXY.GetBool ("level8", true) == false)
		{
			lockCheck (8);
			GameObject.Find ("Levels").transform.GetChild (7).GetComponent<Button>().interactable = true;
		}

		if (PlayerPrefsXY.GetBool ("level9", true) == false)
		{
			lockCheck (9);
			GameObject.Find ("Levels").transform.GetChild (8).GetComponent<Button>().interactable = true;
		}

		if (PlayerPrefsXY.GetBool ("level10", true) == false)
		{
			lockCheck (10);
			GameObject.Find ("Levels").transform.GetChild (9).GetComponent<Button>().interactable = true;
		}

		yield return new WaitForSeconds (0.3f);

	}

	public void lockCheck(int i)
	{
	}

}
