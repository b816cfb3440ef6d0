/*
 * Runs the main menu. On Awake it may seed coins and diamonds through GamemanagerControll, and it
 * writes the language flags that showpanel reads later. On Start it resets time scale, asks for
 * ads, plays the intro effect and matches the sound buttons to AudioManager's checkS and checkM
 * values. The remaining public methods are UI button handlers for the exit panel, scene changes
 * and sound toggling.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GUIAnimator;

public class Menu : MonoBehaviour {

	public static Menu instance;
	public GameObject panelexit;
	public Text txtQuit;
	public GameObject btnY;
	public GameObject btnN;
	public GameObject btnOnSound;
	public GameObject btnOffSound;

	public GameObject effect;
	public GameObject btnPlay;
	public GameObject Logo;
	void Awake (){
		instance = this;
		// When the flag is anything but 1, including a missing key, it is written back as 0 and
		// 1000 and 5 are passed to setCoin and setDiamon. GamemanagerControll.instance must
		// already exist at this point.
		if(PlayerPrefs.GetInt ("dachoigameroi")!=1){
			PlayerPrefs.SetInt ("dachoigameroi",0);
			GamemanagerControll.instance.setCoin (1000);
			GamemanagerControll.instance.setDiamon (5);
		}
		else{
			PlayerPrefs.SetInt ("dachoigameroi",1);
		}
		StartCoroutine (checkLanguage ());
		StartCoroutine (CheckSound ());
	}
	void Start () {
		// Resets time scale to normal speed when entering the menu.
		Time.timeScale = 1.0f;
		// Any exception from the ad calls is swallowed, so the rest of Start still runs.
		try{
			MyAdvertisement.ShowFullNormal();
		}catch{};
		try{
			MyAdvertisement.ShowBanner ();
		}catch{};
		StartCoroutine (closeEffect ());

		// The buttons are only synced when both flags are 0 or both are 1; mixed values leave them
		// as set in the scene.
		if( AudioManager.instance.checkM == 0 &&AudioManager.instance.checkS ==0 ) {
			btnOnSound.SetActive (false);
			btnOffSound.SetActive (true);

			AudioManager.instance.ChangeValueSound(0);
			AudioManager.instance.ChangeValueMusic (0);
		}

		if(  AudioManager.instance.checkM == 1  && AudioManager.instance.checkS ==1 ) {
			btnOnSound.SetActive (true);
			btnOffSound.SetActive (false);
		
			AudioManager.instance.ChangeValueSound(1);
			AudioManager.instance.ChangeValueMusic (1);
		}
	}
	IEnumerator CheckSound(){
		yield return new WaitForSeconds (0f);
	}
	/// <summary>
	/// Timeline: the sound plays at once, the play button appears and the effect is destroyed after
	/// 1 s, and the logo appears 0.5 s later.
	/// </summary>
	IEnumerator closeEffect(){
		AudioManager.instance.PlaySound (AudioSound.Capsicum);
		yield return new WaitForSeconds (1.0f);
		btnPlay.SetActive (true);
		Destroy (effect);
		yield return new WaitForSeconds (0.5f);
		Logo.SetActive (true);
	}
	void Update () {
	}

	public void showpanel(){
		// Reads the flags that checkLanguage writes 0.1 s after Awake. If neither key has been
		// saved yet, no branch runs and the panel stays hidden.
		if(PlayerPrefs.HasKey("TiengViet")&&PlayerPrefs.GetInt("TiengViet")==1){
			Debug.Log ("Show panel TV");
			txtQuit.text = StringUI.TiengViet.txtQuitGame;
			panelexit.SetActive (true);
		}
		if(PlayerPrefs.HasKey("TiengAnh")&&PlayerPrefs.GetInt("TiengAnh")==1){
			Debug.Log ("Show panel TA");
			txtQuit.text = StringUI.TiengAnh.txtQuitGame;
			panelexit.SetActive (true);
		}
	}
	public void closepanel(){
		StartCoroutine (closepanel1());
	}
	/// <summary>
	/// The 0.3 s delay holds the panel open briefly before it is hidden.
	/// </summary>
	public IEnumerator closepanel1(){
		yield return new WaitForSeconds (0.3f);
		panelexit.SetActive (false);
	}

	/// <summary>
	/// goPlay and goShop load the same scene and differ only in the status value stored first.
	/// </summary>
	public void goPlay(){
		GamemanagerControll.instance.status = 0;
		SceneManager.LoadScene ("SelectMap");
	}
	public void goShop(){
		GamemanagerControll.instance.status = 1;
		SceneManager.LoadScene ("SelectMap");
	}
	public void exit(){
		StartCoroutine (exitgame());
	}
	IEnumerator exitgame(){
		yield return new WaitForSeconds (0.3f);
		Application.Quit();
	}
	public IEnumerator checkLanguage(){
		yield return new WaitForSeconds(0.1f);
		// Exactly one of the two flags ends up as 1.
		if(Application.systemLanguage == SystemLanguage.Vietnamese ){
			PlayerPrefs.SetInt ("TiengViet",1);
			PlayerPrefs.SetInt ("TiengAnh",0);
		}else if(Application.systemLanguage != SystemLanguage.Vietnamese ){
			PlayerPrefs.SetInt ("TiengAnh",1);
			PlayerPrefs.SetInt ("TiengViet",0);
		}
	}

	public void OffSound()
	{
		AudioManager.instance.ChangeValueSound (0);
		AudioManager.instance.ChangeValueMusic(0);
		// Also stores 0 in both flags so the checks in Start show the same button the next time
		// the menu opens.
		AudioManager.instance.checkS = 0;
		AudioManager.instance.checkM = 0;
		btnOnSound.SetActive (false);
		btnOffSound.SetActive (true);
	}
	public void OnSound()
	{
		AudioManager.instance.ChangeValueSound (1);
		AudioManager.instance.ChangeValueMusic (1);
		AudioManager.instance.checkS = 1;
		AudioManager.instance.checkM = 1;
		btnOnSound.SetActive (true);
		btnOffSound.SetActive (false);
	}

}
