/*
 * Runs the main menu: it keeps background music and the sound button's sprite in step with the
 * Sound preference. It also handles the Play, store-page, rate, quit and sound-toggle buttons.
 * Play shows a loading overlay for three seconds and then loads ModeSelection.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class MainMenu : MonoBehaviour {

	/// <summary>
	/// Static, so it resets only when the app restarts: the first menu visit in a run forces Sound
	/// to 1 over any saved value, and later visits keep the toggled value.
	/// </summary>
	public static bool soundIsFirstTime=true;
	public GameObject loading;

	void Start () {
		Debug.Log ("killer MainMenu Start");

		Time.timeScale = 1;

		if (soundIsFirstTime)
		{
			PlayerPrefs.SetInt("Sound", 1);
			soundIsFirstTime=false;
		}

		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			GameObject.Find ("BGSound").GetComponent<AudioSource>().Play();
			// The sprites named on and off are loaded from a Resources folder.
			GameObject.Find ("Btn_Sound").GetComponent<Image>().sprite = Resources.Load<Sprite>("on");
		}
		else
		{
			GameObject.Find ("BGSound").GetComponent<AudioSource>().Stop();
			GameObject.Find ("Btn_Sound").GetComponent<Image>().sprite = Resources.Load<Sprite>("off");
		}
	}

	public void Play()
	{
		StartCoroutine (LoadModeSelection ());
	}	

	IEnumerator LoadModeSelection()
	{
		Time.timeScale = 1;
		loading.SetActive (true);
		yield return new WaitForSeconds (3f);
		SceneManager.LoadScene("ModeSelection");
	}

		public enum DevName{cylazastudios}
	public DevName accountName;

	public void More()
	{
		//check game name start
		if (accountName.ToString () == "cylazastudios")
		{
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Cylaza+Studios");
		}

		if (accountName.ToString () == "garvatia")
		{
			Application.OpenURL ("");
		}

		if (accountName.ToString () == "tribune")
		{
			Application.OpenURL ("");
		}

		if (accountName.ToString () == "GSS")
		{
			Application.OpenURL ("");
		}
		//end
	}

	public void RateUs()
	{
		// Builds the store listing link from this app's own bundle identifier.
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + Application.identifier);
	}

	public void Quit()
	{
		Application.Quit();
	}

	public void Sound_On_Off()
	{
		// Only the values 1 and 0 are handled; any other stored value leaves the sound and sprite
		// unchanged.
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			PlayerPrefs.SetInt("Sound", 0);
			AudioListener.volume = 0;
			GameObject.Find ("BGSound").GetComponent<AudioSource>().Stop();
			GameObject.Find ("Btn_Sound").GetComponent<Image>().sprite = Resources.Load<Sprite>("off");
		}
		else if(PlayerPrefs.GetInt("Sound") == 0)
		{
			PlayerPrefs.SetInt("Sound", 1);
			AudioListener.volume = 1;
			GameObject.Find ("BGSound").GetComponent<AudioSource>().Play();
			GameObject.Find ("Btn_Sound").GetComponent<Image>().sprite = Resources.Load<Sprite>("on");
		}
	}

	private void Update()
	{
		// On Android the back button reports as Escape, so pressing back quits from the menu.
		if (Input.GetKey("escape"))
		{
			Application.Quit();
		}
	}

	public void CrossPromo()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.cylazastudios.taxi.modern.sim.crazy.driver.pro");


	}
}
