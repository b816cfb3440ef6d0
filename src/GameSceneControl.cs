/*
 * Runs one battle scene. It sets up the scenery and the labels in one language from PlayerPrefs,
 * then waits for a character choice. After that it drives a 250-step progress slider that launches
 * three enemy waves at fixed ticks. Enemies are instantiated from ListObjectEnemy at five spawn
 * points, and each point has its own layer and sorting order. Other scripts report kills through
 * AddQuai and TruQuai. When the kill tally equals the level's total enemy count, ShowWin updates
 * the unlock keys and a chain of coroutines reveals stars, rewards and buttons one after another.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Needs ManagerData.instance to exist by Awake, and GamemanagerControll.instance and
/// Utils.instance by Start, because all three are dereferenced directly.
/// </summary>
public class GameSceneControl : MonoBehaviour {

	/// <summary>
	/// Set in Awake so other scripts can reach this controller; if several instances exist, the
	/// last one to wake wins.
	/// </summary>
	public static GameSceneControl instance;

	public	Transform PointItem;

	/// <summary>
	/// Round progress, filled from 0 to 1 by SetRoadEnemy.
	/// </summary>
	public Slider slider;

	public Text txtDone;

	/// <summary>
	/// Every enemy spawned by CreateEnemy or the InstallEnemyTurn coroutines is appended here;
	/// nothing in this class removes entries.
	/// </summary>
	public List<GameObject> ListNumberEnemy = new List<GameObject> ();
	/// <summary>
	/// Enemy prefabs indexed by k. The third wave uses index levelSelect/2 (at least 1), so level 7
	/// needs at least four entries.
	/// </summary>
	public List<GameObject> ListObjectEnemy = new List<GameObject> ();
	/// <summary>
	/// Spawn points. pos is drawn from 0-4 and the third wave walks indices 0-4, so at least five
	/// entries are required.
	/// </summary>
	public List<Transform> ListPos = new List<Transform> ();

	/// <summary>
	/// Only one of each scenery trio is switched on in Start, chosen by levelSelect / 10.
	/// </summary>
	public GameObject sandau1;
	public GameObject sandau2;
	public GameObject sandau3;
	public GameObject BG1;
	public GameObject BG2;
	public GameObject BG3;

	// panel
	public Text txtChar;
	public Text txtCoinLose;
	public Text txtDimonLose;
	public Text txtWin;
	public Text txtLose;
	public Text txtCoinWinWin;
	public Text txtDiamonWinWin;
	public Text txtCapDo;
	public Text txtError;
	public Text txtConfirm;
	public Text txtSucsess;
	public Text txtPause;
	public Text txtLvlWin;
	public Text txtLvlLose;
	public Text txtNumLvlWin;
	public Text txtNumLvlLose;

	public GameObject panelPause;
	public GameObject panelSelectChar;
	public GameObject panelGameOver;
	public GameObject panelWin;
	public GameObject panelItem;
	public GameObject panelCharFucos;
	public Text txtCoin;
	public Text txtDiamon;


	public Text txtLevelMain;

	private int WinStar;

	public GameObject sao1;
	public GameObject sao2;
	public GameObject sao3;
	public GameObject top;
	public GameObject diamon;
	public GameObject coin;
	public GameObject level;
	public GameObject btnhome;
	public GameObject btnshop;
	public GameObject btnxemvideo;
	public GameObject btnnextlv;
	public Text txtCoinWin;
	public Text txtDiamonWin;
	public Text txtTienmuaplayer;


	public Text txtLevel;
	public Text txtLevel1;

	/// <summary>
	/// While true, an InstallEnemyTurn coroutine that starts skips its spawning; Update clears it
	/// on the next frame it sees it set.
	/// </summary>
	bool khoaInstallEnemy;

	/// <summary>
	/// Running count that the InstallEnemyTurn coroutines raise and TruQuai lowers;
	/// StateCreateEnemy decides whether it is clamped at zero.
	/// </summary>
	public int NumEnemy;

	/// <summary>
	/// Amount shown in txtTienmuaplayer. It starts at 100 per level number, grows by 50 every 7 s
	/// in SetTimeTienMuaPlayer and grows by the per-kill amount in AddQuai.
	/// </summary>
	public int intTienmuaPlayer;

	public GameObject home;
	public GameObject homeatk;

	public GameObject txtThongBao;
	public GameObject txtThongBaoChonChar;

	public GameObject panelXemVideo;

	/// <summary>
	/// Becomes true 15 s after SetRoadEnemy launches the third wave, and the first two waves set it
	/// false; TruQuai clamps NumEnemy only while it is true.
	/// </summary>
	public	bool StateCreateEnemy;

	/// <summary>
	/// CreateEnemy's parameter of the same name shadows this field inside that method; Start sets
	/// the field to 0.
	/// </summary>
	public int status;

	/// <summary>
	/// Sum of the values reported through AddQuai so far.
	/// </summary>
	public int TempDem;
	/// <summary>
	/// The level's NumEnemy1 + NumEnemy2 + NumEnemy3, set by SetRoadEnemy; AddQuai compares TempDem
	/// against it.
	/// </summary>
	public int TempNum;

	void Awake () {
		instance = this;

		// Clears the five character-button slots (shown flag off, selected ID -1, price 0) so a
		// reloaded scene does not inherit the previous run's choices.
		for (int i = 0; i < 5; i++) {
			ManagerData.instance.CharBtnChon.charbtn [i].dahienthi = false;
			ManagerData.instance.CharBtnChon.charbtn [i].IDSelect = -1;
			ManagerData.instance.CharBtnChon.charbtn [i].TienMua = 0;
		}
		// Clears the Chon flag on the ten SelectChar entries for the same reason.
		for (int i = 0; i < 10; i++) {
			ManagerData.instance.SelectChar.charobj [i].Chon = false;
		}
	}

	void Start () {
		// Time.timeScale is global and survives scene loads, so without this a reload after
		// PauseGame or ShowGameOver would start frozen.
		Time.timeScale = 1;
		// Any exception from the ad call is swallowed so Start always goes on to set up the scene.
		try{
			MyAdvertisement.HideBanner();
		}catch{
		}
		// Ten levels share one scenery set: levelSelect 0-9 picks set 1, 10-19 set 2 and 20-29 set
		// 3. For example, level 14 gives 14 / 10 = 1, so sandau2 and BG2 show. Level 30 and above
		// match no case and leave every object as the scene had it.
		switch(PlayerPrefs.GetInt("levelSelect") / 10){
		case 0:
			sandau1.SetActive (true);
			sandau2.SetActive (false);
			sandau3.SetActive (false);

			BG1.SetActive (true);
			BG2.SetActive (false);
			BG3.SetActive (false);


			break;
		case 1:
			sandau1.SetActive (false);
			sandau2.SetActive (true);
			sandau3.SetActive (false);

			BG1.SetActive (false);
			BG2.SetActive (true);
			BG3.SetActive (false);
			break;
		case 2:
			sandau1.SetActive (false);
			sandau2.SetActive (false);
			sandau3.SetActive (true);

			BG1.SetActive (false);
			BG2.SetActive (false);
			BG3.SetActive (true);
			break;
		}

		WinStar = 0;

		// When the language condition below holds, its branch replaces this text with a label.
		txtCoin.text = Utils.instance.coin (GamemanagerControll.instance.getCoin ());




		khoaInstallEnemy = false;

		// The leading space is part of the displayed text.
		txtLevel.text = " " + PlayerPrefs.GetInt ("levelSelect");
		txtNumLvlLose.text = " " + PlayerPrefs.GetInt ("levelSelect");
		txtNumLvlWin.text = " " + PlayerPrefs.GetInt ("levelSelect");
		txtLevelMain.text = " " + PlayerPrefs.GetInt ("levelSelect");
		txtLevel1.text = " " + PlayerPrefs.GetInt ("levelSelect");

		// Example: levelSelect 3 gives 300.
		intTienmuaPlayer = 100 * PlayerPrefs.GetInt ("levelSelect");
		txtTienmuaplayer.text = Utils.instance.coin (intTienmuaPlayer);

		NumEnemy = 0;
		StateCreateEnemy = false;
		status = 0;

		TempDem = 0;
		TempNum = 0;

		// Labels are replaced only when exactly one of the two language keys is 1 and the other is
		// 0; any other combination keeps the texts set in the scene.
		if (PlayerPrefs.GetInt ("TiengViet") == 1 && PlayerPrefs.GetInt ("TiengAnh") == 0) {
			txtWin.text = StringUI.TiengViet.txtThang;
			txtLose.text = StringUI.TiengViet.txtThua;
			txtError.text = StringUI.TiengViet.txtLoiKnoi;
			txtConfirm.text = StringUI.TiengViet.txtWatchView;
			txtSucsess.text = StringUI.TiengViet.txtConfirmVideo;
			txtPause.text = StringUI.TiengViet.txtTamdung;
			txtLvlWin.text = StringUI.TiengViet.txtCapdo;
			txtLvlLose.text = StringUI.TiengViet.txtCapdo;
			txtCapDo.text = StringUI.TiengViet.txtCapdo;
			txtChar.text = StringUI.TiengViet.txtNhanVat;
			txtCoin.text = StringUI.TiengViet.txtVang;
			txtDiamon.text = StringUI.TiengViet.txtKimcuong;
			txtCoinWinWin.text = StringUI.TiengViet.txtVang;
			txtDiamonWinWin.text = StringUI.TiengViet.txtKimcuong;
			txtDimonLose.text = StringUI.TiengViet.txtKimcuong;
			txtCoinLose.text = StringUI.TiengViet.txtVang;
			txtDone.text = StringUI.TiengViet.txtTieptuc;
		} else if(PlayerPrefs.GetInt ("TiengViet") == 0 && PlayerPrefs.GetInt ("TiengAnh") == 1){
			txtWin.text = StringUI.TiengAnh.txtWin;
			txtLose.text = StringUI.TiengAnh.txtLose;
			txtError.text = StringUI.TiengAnh.txtError;
			txtConfirm.text = StringUI.TiengAnh.txtWatchVideo;
			txtSucsess.text = StringUI.TiengAnh.txtConfirmVideo;
			txtPause.text = StringUI.TiengAnh.txtPause;
			txtLvlWin.text = StringUI.TiengAnh.txtLevel;
			txtLvlLose.text = StringUI.TiengAnh.txtLevel;
			txtCapDo.text = StringUI.TiengAnh.txtLevel;
			txtChar.text = StringUI.TiengAnh.txtChar;
			txtCoin.text = StringUI.TiengAnh.txtCoin;
			txtDiamon.text = StringUI.TiengAnh.txtDiamon;
			txtCoinWinWin.text = StringUI.TiengAnh.txtCoin;
			txtDiamonWinWin.text = StringUI.TiengAnh.txtDiamon;
			txtDimonLose.text = StringUI.TiengAnh.txtDiamon;
			txtCoinLose.text = StringUI.TiengAnh.txtCoin;
			txtDone.text = StringUI.TiengAnh.txtDone;

		}

		// Normalizes the key so it holds only 0 or 1: any other value, including a missing key
		// read as 0, is written as 0.
		if (PlayerPrefs.GetInt ("daxemQC") != 1) {
			PlayerPrefs.SetInt ("daxemQC", 0);
		} else {
			PlayerPrefs.SetInt ("daxemQC", 1);
		}

		// Same normalization for xemQC, which closePanelXemVideo also resets to 0.
		if (PlayerPrefs.GetInt ("xemQC") != 1) {
			PlayerPrefs.SetInt ("xemQC", 0);
		}else if (PlayerPrefs.GetInt ("xemQC") == 1) {
			PlayerPrefs.SetInt ("xemQC", 1);

		}

	}

	/// <summary>
	/// Clears the spawn lock on the frame after it is seen set, so it only blocks InstallEnemyTurn
	/// coroutines that check it before then.
	/// </summary>
	void Update () {
		if (khoaInstallEnemy) {
			khoaInstallEnemy = false;
		}


	}

	/// <summary>
	/// Only opens the panel; XemQC starts the video and closePanelXemVideo closes the panel.
	/// </summary>
	public void XemVideo(){
		panelXemVideo.SetActive (true);
	}

	/// <summary>
	/// Hands off to the reward-video controller; this class neither waits for nor reads its result.
	/// </summary>
	public void XemQC() {
		ControlAdRewardVideo.instance.Watch ();
	}

	public void closePanelXemVideo() {
		PlayerPrefs.SetInt ("xemQC", 0);
		panelXemVideo.SetActive (false);
	}


	/// <summary>
	/// Reloading runs Awake and Start again, which resets selections, timeScale and counters.
	/// </summary>
	public void RePlay() {
		SceneManager.LoadScene ("GamePlay");
	}

	/// <summary>
	/// With timeScale 0, every WaitForSeconds in this class stops counting. The slider, waves,
	/// money timer and win sequence all freeze until ResumeGame.
	/// </summary>
	public void PauseGame() {
		panelPause.SetActive (true);
		Time.timeScale = 0;
	}

	public void ResumeGame() {
		Time.timeScale = 1;
		panelPause.SetActive(false);
	}

	/// <summary>
	/// Each call starts its own coroutine, so with overlapping calls the first one to finish hides
	/// the text.
	/// </summary>
	public void ShowThongBao(){
		StartCoroutine (ThongBao ());
	}

	/// <summary>
	/// Shows the notice 0.2 s after the call and hides it 0.6 s later.
	/// </summary>
	IEnumerator ThongBao() {
		yield return new WaitForSeconds (0.2f);
		txtThongBao.SetActive (true);	
		yield return new WaitForSeconds (0.6f);
		txtThongBao.SetActive (false);		
	}

	public void ShowThongBaoChonChar(){
		StartCoroutine (ThongBaoChonChar ());
	}

	/// <summary>
	/// Same pattern with a 1 s display, used when no character was picked.
	/// </summary>
	IEnumerator ThongBaoChonChar() {
		yield return new WaitForSeconds (0.2f);
		txtThongBaoChonChar.SetActive (true);	
		yield return new WaitForSeconds (1f);
		txtThongBaoChonChar.SetActive (false);		
	}

	/// <summary>
	/// First link of the win sequence: each coroutine waits, shows one element and starts the next,
	/// so the elements appear strictly one after another.
	/// </summary>
	public IEnumerator showTop(int value ){
		top.SetActive (true);
		Debug.Log ("@@");
		yield return new WaitForSeconds (0.5f);
		StartCoroutine (showSao (value));
	}

	/// <summary>
	/// value is the star count, and ShowWin always passes 3. Each star coroutine adds its own 0.5
	/// s, so the stars appear at about 1.0, 1.5 and 2.0 s and showLvl starts at 2.0 s. Values
	/// outside 1-3 show no star, but the chain still continues.
	/// </summary>
	public IEnumerator showSao(int value){
		yield return new WaitForSeconds (0.5f);
		if (value == 1) {
			StartCoroutine (showSao1 ());
		} 
		if (value == 2) {
			StartCoroutine (showSao1 ());
			yield return new WaitForSeconds (0.5f);
			StartCoroutine (showSao2 ());
		}
		if (value == 3) {
			StartCoroutine (showSao1 ());
			yield return new WaitForSeconds (0.5f);
			StartCoroutine (showSao2 ());
			yield return new WaitForSeconds (0.5f);
			StartCoroutine (showSao3 ());
		}
		yield return new WaitForSeconds (0.5f);
		StartCoroutine (showLvl());

	}
	public IEnumerator showSao1 (){
		yield return new WaitForSeconds (0.5f);
		sao1.SetActive (true);

	}
	public IEnumerator showSao2 (){
		yield return new WaitForSeconds (0.5f);
		sao2.SetActive (true);

	}
	public IEnumerator showSao3 (){
		yield return new WaitForSeconds (0.5f);
		sao3.SetActive (true);

	}

	/// <summary>
	/// Continues the chain: the level element, then the coin reward.
	/// </summary>
	public IEnumerator showLvl() {
		yield return new WaitForSeconds (0.5f);
		level.SetActive (true);
		StartCoroutine (showCoin ());
	}

	/// <summary>
	/// The coin reward is 50 times levelUnlock, read after ShowWin may have raised it. Clearing
	/// level 4 with levelUnlock 4 makes it 5 and pays 250. Replaying an older level also pays by
	/// the highest unlock.
	/// </summary>
	public IEnumerator showCoin() {
		yield return new WaitForSeconds (0.5f);
		coin.SetActive (true);
		yield return new WaitForSeconds (1.0f);
		int SoLuongcoin = GamemanagerControll.instance.getCoin ();
		Debug.Log ("Coin before win  : " + SoLuongcoin);
		SoLuongcoin += (50 * PlayerPrefs.GetInt ("levelUnlock"));
		GamemanagerControll.instance.setCoin (SoLuongcoin);
		// Passes the same reward amount to Utils for the win panel's coin text.
		Utils.instance.RecieveCoin (50 * PlayerPrefs.GetInt ("levelUnlock"), txtCoinWin,0);
		Debug.Log ("Coin after win : " + GamemanagerControll.instance.getCoin ());
		StartCoroutine (showDiamo ());
		
	}
	/// <summary>
	/// Diamonds follow the same rule at 2 per unlocked level, so levelUnlock 5 adds 10; their text
	/// is set directly here.
	/// </summary>
	public IEnumerator showDiamo() {
		yield return new WaitForSeconds (0.5f);
		diamon.SetActive (true);
		yield return new WaitForSeconds (1.0f);
		int SoluongDiamon = GamemanagerControll.instance.getDiamon ();
		Debug.Log ("Diamon before win : " + SoluongDiamon);
		SoluongDiamon += (2 * PlayerPrefs.GetInt ("levelUnlock"));
		GamemanagerControll.instance.setDiamon (SoluongDiamon);
		txtDiamonWin.text = " " + 2 * PlayerPrefs.GetInt ("levelUnlock");
		Debug.Log ("Diamon after win : " + SoluongDiamon);
		yield return new WaitForSeconds (0.5f);
		StartCoroutine (showbtnLvl ());
	}
	/// <summary>
	/// Buttons appear in the order next level, video, shop, home, about 0.4 s apart.
	/// </summary>
	public IEnumerator showbtnLvl() {
		yield return new WaitForSeconds (0.2f);
		btnnextlv.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		StartCoroutine (showbtnXemvideo ());
	}

	public IEnumerator showbtnXemvideo() {
		yield return new WaitForSeconds (0.2f);
		btnxemvideo.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		StartCoroutine (showbtnShop ());
	}

	public IEnumerator showbtnShop() {
		yield return new WaitForSeconds (0.2f);
		btnshop.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		StartCoroutine (showbtnHome ());
	}

	public IEnumerator showbtnHome() {
		yield return new WaitForSeconds (0.2f);
		btnhome.SetActive (true);
	}

	/// <summary>
	/// Goes on only if at least one of the ten charselect entries is marked Chon. Otherwise it
	/// shows the choose-a-character notice and leaves the panel open.
	/// </summary>
	public void ClosePanelChonChar() {
		bool daChon = false;
		for (int i = 0; i < 10; i++) {
			if (ManagerData.instance.charselect.charobj [i].Chon) {
				daChon = true;
			}
		
		}
		if(daChon){
			panelCharFucos.SetActive (true);
			panelSelectChar.SetActive (false);
			// Starts the round: the progress slider, the money timer and the three waves all come
			// from SetRoadEnemy.
			StartCoroutine (SetRoadEnemy ());
			panelItem.SetActive (true);
		}else{
			ShowThongBaoChonChar ();
		}
	}
	/// <summary>
	/// Restarts itself at the end instead of looping, so the first +50 comes 3.5 s after the start
	/// and later ones every 7 s (3.5, 10.5, 17.5 s). It keeps going as long as this object runs
	/// coroutines.
	/// </summary>
	IEnumerator SetTimeTienMuaPlayer() {
		yield return new WaitForSeconds (3.5f);
		intTienmuaPlayer = intTienmuaPlayer + 50;
		txtTienmuaplayer.text = Utils.instance.coin (intTienmuaPlayer);
		yield return new WaitForSeconds (3.5f);
		StartCoroutine (SetTimeTienMuaPlayer ());
	}

	public IEnumerator SetRoadEnemy() {

		// The enemy counts are those of the level played (levelSelect), as CreateEnemy spawns them.
		int NumEnemy1 = ManagerData.instance.ManagerGamePlay.inforLevel[PlayerPrefs.GetInt ("levelSelect")].NumEnemy1;
		int NumEnemy2 = ManagerData.instance.ManagerGamePlay.inforLevel[PlayerPrefs.GetInt ("levelSelect")].NumEnemy2;
		int NumEnemy3 = ManagerData.instance.ManagerGamePlay.inforLevel[PlayerPrefs.GetInt ("levelSelect")].NumEnemy3;

		// Total that AddQuai uses to detect the win; for example, counts 6, 8 and 10 give 24.
		TempNum = NumEnemy1 + NumEnemy2 + NumEnemy3;

		StartCoroutine (SetTimeTienMuaPlayer());
		yield return new WaitForSeconds (0.5f);

		// The slider advances 1/250 every 0.1 s, 25 s of ticks in all, but it stands still during
		// each wave's waits.
		float dem = 0;
		float time = 250;

		while(dem<time){
			dem++;
			slider.value = dem/time;
			yield return new WaitForSeconds (0.1f);
			// dem only holds whole numbers, so the divisions are exact. 250/25 = 10 fires wave 1
			// at tick 25, 250/50 = 5 fires wave 2 at tick 50, and 250/125 = 2 fires wave 3 at tick
			// 125. Each match holds the slider for 18 or 19 s while CreateEnemy runs alongside, so
			// the full bar takes about 25 + 18 + 19 + 19 = 81 s.
			if (time / dem == 2) {
				yield return new WaitForSeconds (4f);
				// The wave runs as its own coroutine, so its spawns overlap the 15 s wait here.
				StartCoroutine (CreateEnemy (3));
				yield return new WaitForSeconds (15f);
				// Set true only after this last wave; TruQuai reads it.
				StateCreateEnemy = true;
			}
			if(time/dem == 5){
				yield return new WaitForSeconds (4f);
				StartCoroutine (CreateEnemy (2));
				yield return new WaitForSeconds (15f);
				StateCreateEnemy = false;
			}
			if(time/ dem == 10){
				yield return new WaitForSeconds (3f);
				StartCoroutine (CreateEnemy (1));
				yield return new WaitForSeconds (15f);
				StateCreateEnemy = false;
			}
		}

		if (dem >= time) {
			dem = 0;
		}
	}


	/// <summary>
	/// Spawner that adds the level's NumEnemy1 to NumEnemy up front, then spawns that many enemies
	/// 2.5 s apart at random points. Even levels draw k from 0 to levelSelect/2 - 1 (level 6 gives
	/// 0-2), and odd levels from 0 to levelSelect - 2 (level 7 gives 0-5). For levels 0 and 1,
	/// Random.Range(0, 0) returns 0.
	/// </summary>
	IEnumerator InstallEnemyTurn1() {
		// The lock is read once at the start; setting it later does not stop a run already in
		// progress.
		if (!khoaInstallEnemy) {
			int temp = PlayerPrefs.GetInt("levelSelect");
			yield return new WaitForSeconds (1.5f);
			NumEnemy = NumEnemy + ManagerData.instance.ManagerGamePlay.inforLevel[PlayerPrefs.GetInt("levelSelect")].NumEnemy1;
			for(int i = 0; i <ManagerData.instance.ManagerGamePlay.inforLevel[PlayerPrefs.GetInt("levelSelect")].NumEnemy1; i++){
				if (temp % 2 == 0) {
					int k = Random.Range (0, (temp / 2));
					int pos = Random.Range (0, 5);
					GameObject objenemy = Instantiate (ListObjectEnemy [k], ListPos [pos].position, Quaternion.identity);
					ListNumberEnemy.Add (objenemy);
					// Spawn index 0-4 maps to layer Enemy1-Enemy5 and sorting order 7-11, so an
					// enemy at a higher index draws above one at a lower index.
					if (pos == 0) {
						objenemy.layer = LayerMask.NameToLayer ("Enemy1");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 7;
					}
					if (pos == 1) {

						objenemy.layer = LayerMask.NameToLayer ("Enemy2");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 8;
					}
					if (pos == 2) {

						objenemy.layer = LayerMask.NameToLayer ("Enemy3");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 9;
					}
					if (pos == 3) {

						objenemy.layer = LayerMask.NameToLayer ("Enemy4");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 10;
					}
					if (pos == 4) {

						objenemy.layer = LayerMask.NameToLayer ("Enemy5");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 11;
					}

					
					yield return new WaitForSeconds (2.5f);
				} else {
					int k = Random.Range (0, temp-1);
					int pos = Random.Range (0, 5);
					GameObject objenemy = Instantiate (ListObjectEnemy [k], ListPos [pos].position, Quaternion.identity);
					ListNumberEnemy.Add (objenemy);
					if (pos == 0) {
						objenemy.layer = LayerMask.NameToLayer ("Enemy1");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 7;
					}
					if (pos == 1) {

						objenemy.layer = LayerMask.NameToLayer ("Enemy2");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 8;
					}
					if (pos == 2) {

						objenemy.layer = LayerMask.NameToLayer ("Enemy3");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 9;
					}
					if (pos == 3) {

						objenemy.layer = LayerMask.NameToLayer ("Enemy4");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 10;
					}
					if (pos == 4) {

						objenemy.layer = LayerMask.NameToLayer ("Enemy5");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 11;
					}
					yield return new WaitForSeconds (2.5f);
				}
			}
			yield return new WaitForSeconds (1.5f);
		}
	}

	/// <summary>
	/// Same as InstallEnemyTurn1 for NumEnemy2, but each enemy is followed by two 2.5 s waits, so
	/// spawns are 5 s apart.
	/// </summary>
	IEnumerator InstallEnemyTurn2() {

		if (!khoaInstallEnemy) {
			int temp = PlayerPrefs.GetInt("levelSelect");
			yield return new WaitForSeconds (1.5f);
			NumEnemy = NumEnemy + ManagerData.instance.ManagerGamePlay.inforLevel[PlayerPrefs.GetInt("levelSelect")].NumEnemy2;
			for(int i = 0; i <ManagerData.instance.ManagerGamePlay.inforLevel[PlayerPrefs.GetInt("levelSelect")].NumEnemy2; i++){
				if (temp % 2 == 0) {
					int k = Random.Range (0, (temp / 2));
					Debug.Log (" K : " + k);
					int pos = Random.Range (0, 5);
					GameObject objenemy = Instantiate (ListObjectEnemy [k], ListPos [pos].position, Quaternion.identity);
					ListNumberEnemy.Add (objenemy);
					if (pos == 0) {
						objenemy.layer = LayerMask.NameToLayer ("Enemy1");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 7;
					}
					if (pos == 1) {

						objenemy.layer = LayerMask.NameToLayer ("Enemy2");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 8;
					}
					if (pos == 2) {

						objenemy.layer = LayerMask.NameToLayer ("Enemy3");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 9;
					}
					if (pos == 3) {

						objenemy.layer = LayerMask.NameToLayer ("Enemy4");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 10;
					}
					if (pos == 4) {

						objenemy.layer = LayerMask.NameToLayer ("Enemy5");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 11;
					}
					yield return new WaitForSeconds (2.5f);
				} else {
					int k = Random.Range (0, temp-1);
					int pos = Random.Range (0, 5);
					GameObject objenemy = Instantiate (ListObjectEnemy [k], ListPos [pos].position, Quaternion.identity);
					ListNumberEnemy.Add (objenemy);
					if (pos == 0) {
						objenemy.layer = LayerMask.NameToLayer ("Enemy1");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 7;
					}
					if (pos == 1) {

						objenemy.layer = LayerMask.NameToLayer ("Enemy2");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 8;
					}
					if (pos == 2) {

						objenemy.layer = LayerMask.NameToLayer ("Enemy3");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 9;
					}
					if (pos == 3) {

						objenemy.layer = LayerMask.NameToLayer ("Enemy4");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 10;
					}
					if (pos == 4) {

						objenemy.layer = LayerMask.NameToLayer ("Enemy5");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 11;
					}
					yield return new WaitForSeconds (2.5f);
				}
				yield return new WaitForSeconds (2.5f);
			}
		}
	}

	/// <summary>
	/// Same for NumEnemy3, with 2.5 + 3.5 = 6 s between spawns; levelSelect is read again on every
	/// iteration.
	/// </summary>
	IEnumerator InstallEnemyTurn3() {
		if (!khoaInstallEnemy) {
			yield return new WaitForSeconds (1.5f);
			NumEnemy = NumEnemy + ManagerData.instance.ManagerGamePlay.inforLevel[PlayerPrefs.GetInt("levelSelect")].NumEnemy3;
			for(int i = 0; i <ManagerData.instance.ManagerGamePlay.inforLevel[PlayerPrefs.GetInt("levelSelect")].NumEnemy3; i++){
				int temp = PlayerPrefs.GetInt("levelSelect");
				if (temp % 2 == 0) {
					int k = Random.Range (0, (temp / 2));
					int pos = Random.Range (0, 5);
					GameObject objenemy = Instantiate (ListObjectEnemy [k], ListPos [pos].position, Quaternion.identity);
					ListNumberEnemy.Add (objenemy);
					if (pos == 0) {
						objenemy.layer = LayerMask.NameToLayer ("Enemy1");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 7;
					}
					if (pos == 1) {

						objenemy.layer = LayerMask.NameToLayer ("Enemy2");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 8;
					}
					if (pos == 2) {

						objenemy.layer = LayerMask.NameToLayer ("Enemy3");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 9;
					}
					if (pos == 3) {

						objenemy.layer = LayerMask.NameToLayer ("Enemy4");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 10;
					}
					if (pos == 4) {

						objenemy.layer = LayerMask.NameToLayer ("Enemy5");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 11;
					}
					yield return new WaitForSeconds (2.5f);
				} else {
					int k = Random.Range (0, temp-1);
					int pos = Random.Range (0, 5);
					GameObject objenemy = Instantiate (ListObjectEnemy [k], ListPos [pos].position, Quaternion.identity);
					ListNumberEnemy.Add (objenemy);
					if (pos == 0) {
						objenemy.layer = LayerMask.NameToLayer ("Enemy1");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 7;
					}
					if (pos == 1) {

						objenemy.layer = LayerMask.NameToLayer ("Enemy2");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 8;
					}
					if (pos == 2) {

						objenemy.layer = LayerMask.NameToLayer ("Enemy3");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 9;
					}
					if (pos == 3) {

						objenemy.layer = LayerMask.NameToLayer ("Enemy4");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 10;
					}
					if (pos == 4) {

						objenemy.layer = LayerMask.NameToLayer ("Enemy5");
						objenemy.GetComponent<MeshRenderer> ().sortingOrder = 11;
					}
					yield return new WaitForSeconds (2.5f);
				}

				yield return new WaitForSeconds (3.5f);
			}
		}

	}
		
	/// <summary>
	/// Spawns one wave from the levelSelect entry. The prefab range is levelSelect/2, but never
	/// below 1. levelSelect 7 picks k from 0-2, and levelSelect 0 or 1 always picks 0.
	/// </summary>
	IEnumerator CreateEnemy(int status) {
		int temp = PlayerPrefs.GetInt("levelSelect") / 2 ;

		if (temp <= 0) {
			temp = 1;
		}
		// Local copies are counted down as the wave spawns, so the ManagerData entries stay
		// unchanged.
		int NumEnemy1 = ManagerData.instance.ManagerGamePlay.inforLevel[PlayerPrefs.GetInt ("levelSelect")].NumEnemy1;
		int NumEnemy2 = ManagerData.instance.ManagerGamePlay.inforLevel[PlayerPrefs.GetInt ("levelSelect")].NumEnemy2;
		int NumEnemy3 = ManagerData.instance.ManagerGamePlay.inforLevel[PlayerPrefs.GetInt ("levelSelect")].NumEnemy3;
		
		// Here status is the parameter, not the field; only 1, 2 and 3 spawn anything.
		if (status == 1) {
			// Wave 1 starts after 1 s and spawns one enemy every 4 s, so with NumEnemy1 = 6 the
			// last one appears 21 s in.
			yield return new WaitForSeconds (1f);
			while (NumEnemy1 > 0) {
				int pos = Random.Range (0, 5);
				int k = Random.Range (0, temp);
				GameObject objenemy = Instantiate (ListObjectEnemy [k], ListPos [pos].position, Quaternion.identity);
				// Same spawn-point mapping as the InstallEnemyTurn coroutines; every branch also
				// sets IDEnemy to the prefab index k.
				if (pos == 0) {
					objenemy.layer = LayerMask.NameToLayer ("Enemy1");
					objenemy.GetComponent<MeshRenderer> ().sortingOrder = 7;
					objenemy.GetComponent<Enemy> ().IDEnemy = k;
				}
				if (pos == 1) {

					objenemy.layer = LayerMask.NameToLayer ("Enemy2");
					objenemy.GetComponent<MeshRenderer> ().sortingOrder = 8;
					objenemy.GetComponent<Enemy> ().IDEnemy = k;
				}
				if (pos == 2) {

					objenemy.layer = LayerMask.NameToLayer ("Enemy3");
					objenemy.GetComponent<MeshRenderer> ().sortingOrder = 9;
					objenemy.GetComponent<Enemy> ().IDEnemy = k;
				}
				if (pos == 3) {

					objenemy.layer = LayerMask.NameToLayer ("Enemy4");
					objenemy.GetComponent<MeshRenderer> ().sortingOrder = 10;
					objenemy.GetComponent<Enemy> ().IDEnemy = k;
				}
				if (pos == 4) {

					objenemy.layer = LayerMask.NameToLayer ("Enemy5");
					objenemy.GetComponent<MeshRenderer> ().sortingOrder = 11;
					objenemy.GetComponent<Enemy> ().IDEnemy = k;
				}
				// This wave adds each enemy to the list but does not change NumEnemy.
				ListNumberEnemy.Add (objenemy);
				NumEnemy1--;
				yield return new WaitForSeconds (4f);
			}
		} else if(status == 2) {
			// Wave 2 waits 4 s before its first spawn, then spawns one enemy every 4 s.
			yield return new WaitForSeconds (4f);
			while (NumEnemy2 > 0) {

				int pos = Random.Range (0, 5);
				int k = Random.Range (0, temp);
				GameObject objenemy = Instantiate (ListObjectEnemy [k], ListPos [pos].position, Quaternion.identity);
				if (pos == 0) {
					objenemy.layer = LayerMask.NameToLayer ("Enemy1");
					objenemy.GetComponent<MeshRenderer> ().sortingOrder = 7;
					objenemy.GetComponent<Enemy> ().IDEnemy = k;
				}
				if (pos == 1) {

					objenemy.layer = LayerMask.NameToLayer ("Enemy2");
					objenemy.GetComponent<MeshRenderer> ().sortingOrder = 8;
					objenemy.GetComponent<Enemy> ().IDEnemy = k;
				}
				if (pos == 2) {

					objenemy.layer = LayerMask.NameToLayer ("Enemy3");
					objenemy.GetComponent<MeshRenderer> ().sortingOrder = 9;
					objenemy.GetComponent<Enemy> ().IDEnemy = k;
				}
				if (pos == 3) {

					objenemy.layer = LayerMask.NameToLayer ("Enemy4");
					objenemy.GetComponent<MeshRenderer> ().sortingOrder = 10;
					objenemy.GetComponent<Enemy> ().IDEnemy = k;
				}
				if (pos == 4) {

					objenemy.layer = LayerMask.NameToLayer ("Enemy5");
					objenemy.GetComponent<MeshRenderer> ().sortingOrder = 11;
					objenemy.GetComponent<Enemy> ().IDEnemy = k;
				}
				ListNumberEnemy.Add (objenemy);
				NumEnemy2--;
				yield return new WaitForSeconds (4f);
			}
		} else if(status == 3) {
			// Wave 3 waits 15 s, then spawns full rows: one enemy at each of the five points per
			// row, with rows 4 s apart.
			yield return new WaitForSeconds (15f);

			// Integer division drops the remainder: NumEnemy3 = 12 gives 2 rows of 10 enemies, and
			// fewer than 5 gives no row.
			int tempNum3 = NumEnemy3/5;
			Debug.Log ("NUm3 :" + tempNum3);
			while (tempNum3 > 0) {
				for (int a = 0; a < 5; a++) {
					// Every enemy of this wave uses index temp, one past the top of the random
					// range that waves 1 and 2 use.
					GameObject obj = Instantiate (ListObjectEnemy [ temp], ListPos [a].position, Quaternion.identity);
					if (a == 0) {
						obj.layer = LayerMask.NameToLayer ("Enemy1");
						obj.GetComponent<MeshRenderer> ().sortingOrder = 7;
						// Every enemy of this wave takes the stats of its prefab's kind.
						obj.GetComponent<Enemy> ().IDEnemy = temp;
					}
					if (a == 1) {
						obj.layer = LayerMask.NameToLayer ("Enemy2");
						obj.GetComponent<MeshRenderer> ().sortingOrder = 8;
						obj.GetComponent<Enemy> ().IDEnemy = temp;
					}
					if (a == 2) {

						obj.layer = LayerMask.NameToLayer ("Enemy3");
						obj.GetComponent<MeshRenderer> ().sortingOrder = 9;
						obj.GetComponent<Enemy> ().IDEnemy = temp;
					}
					if (a == 3) {

						obj.layer = LayerMask.NameToLayer ("Enemy4");
						obj.GetComponent<MeshRenderer> ().sortingOrder = 10;
						obj.GetComponent<Enemy> ().IDEnemy = temp;
					}
					if (a == 4) {

						obj.layer = LayerMask.NameToLayer ("Enemy5");
						obj.GetComponent<MeshRenderer> ().sortingOrder = 11;
						obj.GetComponent<Enemy> ().IDEnemy = temp;
					}
					ListNumberEnemy.Add (obj);
				}

				tempNum3--;
				yield return new WaitForSeconds (4f);
			}


		}

	}
	/// <summary>
	/// Subtracts value from NumEnemy. Once StateCreateEnemy is true, a result at or below zero is
	/// pinned to 0; before that the count can go negative.
	/// </summary>
	public void TruQuai(int value, int tienquaidie) {
		NumEnemy = NumEnemy - value;

		if (StateCreateEnemy && NumEnemy <= 0) {
			NumEnemy = 0;
		}
	}

	/// <summary>
	/// Counts a kill and pays for it. The win fires only on the call that makes TempDem exactly
	/// equal TempNum: with TempNum 24, the 24th single kill starts ShowWin and further single kills
	/// do not start it again.
	/// </summary>
	public void AddQuai(int value, int tienquaidie) {
		TempDem = TempDem + value;

		if (TempDem == TempNum) {
			StartCoroutine (ShowWin ());
		}

		// Each report also adds tienquaidie to the amount, for example 300 + 20 = 320.
		intTienmuaPlayer = intTienmuaPlayer + tienquaidie;
		txtTienmuaplayer.text = Utils.instance.coin (intTienmuaPlayer);
	} 

	/// <summary>
	/// The level advance happens only when the played level is at or above the highest unlocked
	/// one. levelSelect 4 with levelUnlock 4 sets both to 5, while replaying level 2 leaves them
	/// alone. showCoin and showDiamo compute their rewards from the updated levelUnlock.
	/// </summary>
	public IEnumerator ShowWin() {
		AudioManager.instance.PlaySound (AudioSound.Winner);
		if (PlayerPrefs.GetInt ("levelSelect") > PlayerPrefs.GetInt ("levelUnlock") || PlayerPrefs.GetInt ("levelSelect") == PlayerPrefs.GetInt ("levelUnlock") ) {
			PlayerPrefs.SetInt ("levelUnlock", PlayerPrefs.GetInt ("levelUnlock") + 1);
			PlayerPrefs.SetInt ("levelSelect", PlayerPrefs.GetInt ("levelUnlock"));
		}
		yield return new WaitForSeconds (0.5f);
		// Ad errors are swallowed so the win panel still opens.
		try{
			MyAdvertisement.ShowFullNormal();
		}catch{
		}
		panelWin.SetActive (true);
		// Always three stars; see showSao.
		StartCoroutine (showTop(3));
	}

	public void callOver(){
		StartCoroutine (ShowGameOver());
	}

	/// <summary>
	/// The wait comes before the freeze, because a WaitForSeconds started under timeScale 0 would
	/// never finish.
	/// </summary>
	public IEnumerator ShowGameOver() {
		AudioManager.instance.PlaySound (AudioSound.Lose);
		home.SetActive (false);
		homeatk.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		panelGameOver.SetActive (true);

		Time.timeScale = 0;
	}

	/// <summary>
	/// SceneManager.LoadScene takes effect at the end of the frame, so the loop after it still runs
	/// in this call and clears all five item choices.
	/// </summary>
	public void GoHome() {
		SceneManager.LoadScene ("Menu");
		for (int i = 0; i < 5; i++) {
			ManagerData.instance.ItemChon.itemChon [i].Dachon = false;
		}
	}

	/// <summary>
	/// Clears the item choices and sets GamemanagerControll's status to 1 before loading SelectMap.
	/// </summary>
	public void Shop() {
		for (int i = 0; i < 5; i++) {
			ManagerData.instance.ItemChon.itemChon [i].Dachon = false;
		}
		GamemanagerControll.instance.status = 1;
		SceneManager.LoadScene ("SelectMap");

	}

	/// <summary>
	/// Returns to SelectMap instead of loading a level directly; ShowWin has already stored the
	/// advanced levelSelect.
	/// </summary>
	public void NextLevel() {
		SceneManager.LoadScene ("SelectMap");
		for (int i = 0; i < 5; i++) {
			ManagerData.instance.ItemChon.itemChon [i].Dachon = false;
		}
	}
}
