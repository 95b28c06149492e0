/*
 * Runs one play of the game and its menus. Start prepares the scene behind two short delays,
 * Update turns clicks found by a 2D raycast into actions (starting a run, collecting points,
 * dying, menu buttons) and climbs upward during a run, and loser ends the run, saving the best
 * score and reporting achievements. The static fields are read by other scripts and keep their
 * values across scene reloads, which is how the previous run's score survives a Retry. goodToGo
 * and alrighty hold back input until Start's delays have passed.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using SA.Common.Pattern;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;

[Serializable]
public class MainScript : MonoBehaviour
{
	public Ray ray;

	public RaycastHit hit;

	[NonSerialized]
	public static RaycastHit2D hit2d;

	public Camera cam;

	public GameObject starter;

	/// <summary>
	/// True while a run is in progress; RandomRotate and Score read it, and loser clears it before
	/// its first yield.
	/// </summary>
	[NonSerialized]
	public static bool movementOn;

	/// <summary>
	/// Points of the current run; it is static, so after a reload it still holds the last total
	/// until a new run sets it to 0.
	/// </summary>
	[NonSerialized]
	public static int score;

	public AudioClip point;

	public AudioClip evil;

	public AudioClip start;

	public GameObject scoreObj;

	public GameObject particles;

	public GameObject flash;

	/// <summary>
	/// Enables the held-button handling; set 0.2 s into Start and cleared when an Evil object is
	/// touched.
	/// </summary>
	public bool goodToGo;

	public GameObject ender;

	public AudioClip cheer;

	/// <summary>
	/// Lets Start or Start2 begin a run; set 0.5 s into Start and cleared when a run begins, so
	/// only one run starts per scene load.
	/// </summary>
	public bool alrighty;

	/// <summary>
	/// Raised by loser in PCMode, with addScore and addScore2 holding the final score as an
	/// unsigned number and as text; Start lowers it.
	/// </summary>
	[NonSerialized]
	public static bool adderScore;

	[NonSerialized]
	public static uint addScore;

	[NonSerialized]
	public static string addScore2;

	public bool PCMode;

	/// <summary>
	/// Target upward speed; Start picks 18 or 15 by PCMode, but beginning a run overrides it with
	/// 15 or 20.
	/// </summary>
	public int speed;

	public float newSpeed;

	/// <summary>
	/// Name of the object under the pointer when the button went down; a menu action fires only if
	/// the release is over the same name.
	/// </summary>
	public string namer;

	public GameObject startGuy;

	public AudioSource myAudio;

	/// <summary>
	/// Which marker is shown (1 means x3, 2 x2, 3 x1), cached so the markers are switched only when
	/// the zone changes.
	/// </summary>
	public int whichSpot;

	public GameObject lineHolder;

	public GameObject x1;

	public GameObject x2;

	public GameObject x3;

	public Sprite volumeSprite1;

	public Sprite volumeSprite2;

	public SpriteRenderer volumeHolder;

	/// <summary>
	/// Static, so the connect attempt runs once per app session rather than on every scene reload.
	/// </summary>
	[NonSerialized]
	public static bool doOnlyOnce;

	public virtual IEnumerator Start()
	{
		if (!doOnlyOnce && GooglePlayConnection.State != GPConnectionState.STATE_CONNECTED)
		{
			Singleton<GooglePlayConnection>.Instance.Connect();
			doOnlyOnce = true;
		}
		if (PCMode)
		{
			speed = 18;
		}
		else
		{
			speed = 15;
		}
		adderScore = false;
		movementOn = false;
		// movementOn was just cleared, so a Score with whichOne 0 shows "Last Score" with the
		// previous run's static score.
		scoreObj.SendMessage("changeScore");
		yield return new WaitForSeconds(0.2f);
		UnityEngine.Object.Instantiate(starter, new Vector3(transform.position.x, transform.position.y + 8f, transform.position.z + 5f), Quaternion.identity);
		goodToGo = true;
		if (ObscuredPrefs.GetInt("firstTime") == 0)
		{
			ObscuredPrefs.SetInt("firstTime", 1);
		}
		// An unset key reads 0, so this marks a first launch and turns sound on by default.
		if (ObscuredPrefs.GetInt("firstTime2") == 0)
		{
			ObscuredPrefs.SetInt("firstTime2", 1);
			ObscuredPrefs.SetInt("Volume", 1);
		}
		print(ObscuredPrefs.GetInt("TotalPlays"));
		// An ad shows when the stored play count is a nonzero multiple of 8, e.g. 8 or 16, and one
		// is ready; the count only grows in loser after a run that scored.
		if (ObscuredPrefs.GetInt("TotalPlays") % 8 == 0 && ObscuredPrefs.GetInt("TotalPlays") != 0 && Advertisement.IsReady())
		{
			Advertisement.Show();
		}
		// Volume 0 mutes everything through AudioListener and shows volumeSprite2; 1 restores full
		// volume with volumeSprite1.
		if (ObscuredPrefs.GetInt("Volume") == 0)
		{
			AudioListener.volume = 0f;
			volumeHolder.sprite = volumeSprite2;
		}
		else if (ObscuredPrefs.GetInt("Volume") == 1)
		{
			AudioListener.volume = 1f;
			volumeHolder.sprite = volumeSprite1;
		}
		yield return new WaitForSeconds(0.3f);
		alrighty = true;
	}

	public virtual void Update()
	{
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		Physics.Raycast(ray, out hit, 600f);
		// A raycast with zero direction returns the collider lying under the pointer, if any; all
		// click handling below reads hit2d.
		hit2d = Physics2D.Raycast(cam.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
		// This runs on every frame the button is held, so dragging onto a point or Evil object
		// counts as touching it.
		if (Input.GetMouseButton(0) && goodToGo && hit2d.transform != null)
		{
			if (hit2d.transform.name == "Start" && movementOn == false && alrighty)
			{
				speed = 15;
				movementOn = true;
				startGuy.SendMessage("Starter");
				lineHolder.SetActive(true);
				myAudio.PlayOneShot(start);
				score = 0;
				particles.SetActive(true);
				alrighty = false;
			}
			// Same as Start above but at speed 20, without starting startGuy or showing the line.
			if (hit2d.transform.name == "Start2" && movementOn == false && alrighty)
			{
				speed = 20;
				movementOn = true;
				myAudio.PlayOneShot(start);
				score = 0;
				particles.SetActive(true);
				alrighty = false;
			}
			if (hit2d.transform.tag == "point" && movementOn)
			{
				UnityEngine.Object.Destroy(hit2d.transform.gameObject);
				// Points depend on startGuy's height above the camera: over 1.71 gives 3, over
				// -1.45 gives 2, else 1; e.g. an offset of 0 gives 2.
				if (startGuy.transform.position.y - Camera.main.transform.position.y > 1.71f)
				{
					score += 3;
				}
				else if (startGuy.transform.position.y - Camera.main.transform.position.y > -1.45f)
				{
					score += 2;
				}
				else
				{
					score++;
				}
				scoreObj.SendMessage("changeScore");
				myAudio.PlayOneShot(point, 0.4f);
			}
			if (hit2d.transform.tag == "Evil" && movementOn)
			{
				// loser clears movementOn before its first yield, so the release check later this
				// frame cannot start a second loser.
				StartCoroutine(loser());
				goodToGo = false;
			}
		}
		if (movementOn)
		{
			// The same thresholds as scoring, so the shown marker (x3 top, x2 middle, x1 bottom)
			// matches what a pickup would be worth.
			if (startGuy.transform.position.y - Camera.main.transform.position.y > 1.71f)
			{
				if (whichSpot != 1)
				{
					x1.SetActive(false);
					x2.SetActive(false);
					x3.SetActive(true);
					whichSpot = 1;
				}
			}
			else if (startGuy.transform.position.y - Camera.main.transform.position.y > -1.45f)
			{
				if (whichSpot != 2)
				{
					x1.SetActive(false);
					x2.SetActive(true);
					x3.SetActive(false);
					whichSpot = 2;
				}
			}
			else if (whichSpot != 3)
			{
				x1.SetActive(true);
				x2.SetActive(false);
				x3.SetActive(false);
				whichSpot = 3;
			}
		}
		if (Input.GetMouseButtonDown(0))
		{
			namer = hit2d.transform != null ? hit2d.transform.name : "";
			print(namer);
		}
		// Menu buttons act on release and only when press and release hit the same object, so
		// sliding off a button cancels it.
		if (Input.GetMouseButtonUp(0) && hit2d.transform != null)
		{
			if (hit2d.transform.name == "Submit" && namer == "Submit")
			{
				myAudio.PlayOneShot(start);
			}
			if (hit2d.transform.name == "Retry" && namer == "Retry")
			{
				myAudio.PlayOneShot(start);
				StartCoroutine(load());
			}
			if (hit2d.transform.name == "Scores" && namer == "Scores")
			{
				myAudio.PlayOneShot(start);
				if (GooglePlayConnection.State != GPConnectionState.STATE_CONNECTED)
				{
					Singleton<GooglePlayConnection>.Instance.Connect();
				}
				Singleton<GooglePlayManager>.Instance.ShowLeaderBoardsUI();
			}
			if (hit2d.transform.name == "Medals" && namer == "Medals")
			{
				myAudio.PlayOneShot(start);
				if (GooglePlayConnection.State != GPConnectionState.STATE_CONNECTED)
				{
					Singleton<GooglePlayConnection>.Instance.Connect();
				}
				Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
			}
			if (hit2d.transform.name == "Rate" && namer == "Rate")
			{
				myAudio.PlayOneShot(start);
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.SampleStudio.DontTouchTheBlocks");
			}
			if (hit2d.transform.name == "More Games" && namer == "More Games")
			{
				myAudio.PlayOneShot(start);
				Application.OpenURL("https://play.google.com/store/apps/developer?id=SampleStudio");
			}
			if (hit2d.transform.name == "Follow Twitter" && namer == "Follow Twitter")
			{
				myAudio.PlayOneShot(start);
				Application.OpenURL("https://twitter.com/SampleStudio");
			}
			if (hit2d.transform.name == "Share" && namer == "Share")
			{
				myAudio.PlayOneShot(start);
				// Opens the Android share sheet with the current score in the message.
				AndroidSocialGate.StartShareIntent("Share!", "I just scored " + score + " points in Don't Touch The Blocks! https://samplestudio.example/app", "Share!");
			}
			if (hit2d.transform.name == "Share Twitter" && namer == "Share Twitter")
			{
				myAudio.PlayOneShot(start);
				hit2d.transform.gameObject.SendMessage("twitterCall", score);
			}
			// Flips the stored Volume between 0 and 1; the click sound plays only when sound is
			// turned on.
			if (hit2d.transform.name == "Volume" && namer == "Volume")
			{
				if (ObscuredPrefs.GetInt("Volume") == 0)
				{
					AudioListener.volume = 1f;
					ObscuredPrefs.SetInt("Volume", 1);
					volumeHolder.sprite = volumeSprite1;
					myAudio.PlayOneShot(start);
				}
				else if (ObscuredPrefs.GetInt("Volume") == 1)
				{
					AudioListener.volume = 0f;
					ObscuredPrefs.SetInt("Volume", 0);
					volumeHolder.sprite = volumeSprite2;
				}
			}
		}
		if (movementOn)
		{
			// Climbs at newSpeed units per second; newSpeed grows 0.1 per frame until it reaches
			// speed, e.g. 150 frames from 0 to 15.
			transform.Translate(Vector3.up * newSpeed * Time.deltaTime);
			if (!(newSpeed >= speed))
			{
				newSpeed += 0.1f;
			}
			// Letting go of the button during a run ends it.
			if (Input.GetMouseButtonUp(0))
			{
				StartCoroutine(loser());
			}
		}
	}

	/// <summary>
	/// Both branches stop movement, flash the screen, remove the live score and kill startGuy at
	/// once, then wait 1 s; a run with points then shows the end screen and reports results, one
	/// without points just reloads the scene.
	/// </summary>
	public virtual IEnumerator loser()
	{
		if (score > 0)
		{
			myAudio.PlayOneShot(evil);
			particles.SetActive(false);
			UnityEngine.Object.Instantiate(flash, new Vector3(transform.position.x, transform.position.y, -8f), Quaternion.identity);
			movementOn = false;
			scoreObj.BroadcastMessage("deleteMe");
			if (score > ObscuredPrefs.GetInt("HighScore"))
			{
				ObscuredPrefs.SetInt("HighScore", score);
			}
			startGuy.SendMessage("Death");
			yield return new WaitForSeconds(1f);
			myAudio.PlayOneShot(cheer, 0.6f);
			UnityEngine.Object.Instantiate(ender, new Vector3(transform.position.x, transform.position.y + 1.5f, -7f), Quaternion.identity);
			// Thresholds test the stored best, not this run, and are strict: a best of 250 unlocks
			// bronze and silver, and they are sent again after every scoring run.
			if (ObscuredPrefs.GetInt("HighScore") > 50)
			{
				ObscuredPrefs.SetInt("bronze", 1);
				Singleton<GooglePlayManager>.Instance.UnlockAchievement("bronzeWin");
			}
			if (ObscuredPrefs.GetInt("HighScore") > 200)
			{
				ObscuredPrefs.SetInt("silver", 1);
				Singleton<GooglePlayManager>.Instance.UnlockAchievement("silverWin");
			}
			if (ObscuredPrefs.GetInt("HighScore") > 500)
			{
				ObscuredPrefs.SetInt("gold", 1);
				Singleton<GooglePlayManager>.Instance.UnlockAchievement("goldWin");
			}
			if (ObscuredPrefs.GetInt("HighScore") > 1000)
			{
				ObscuredPrefs.SetInt("platinum", 1);
				Singleton<GooglePlayManager>.Instance.UnlockAchievement("platinumWin");
			}
			if (ObscuredPrefs.GetInt("HighScore") > 2000)
			{
				ObscuredPrefs.SetInt("diamond", 1);
				Singleton<GooglePlayManager>.Instance.UnlockAchievement("diamondWin");
			}
			// Only runs that scored count toward TotalPlays, which sets the ad interval in Start,
			// and toward the five incremental achievements.
			ObscuredPrefs.SetInt("TotalPlays", ObscuredPrefs.GetInt("TotalPlays") + 1);
			Singleton<GooglePlayManager>.Instance.IncrementAchievement("newbie", 1);
			Singleton<GooglePlayManager>.Instance.IncrementAchievement("experienced", 1);
			Singleton<GooglePlayManager>.Instance.IncrementAchievement("dedicated", 1);
			Singleton<GooglePlayManager>.Instance.IncrementAchievement("obsessed", 1);
			Singleton<GooglePlayManager>.Instance.IncrementAchievement("stalker", 1);
			// Submits the stored best rather than this run's score.
			Singleton<GooglePlayManager>.Instance.SubmitScore("leaderboard", ObscuredPrefs.GetInt("HighScore"));
		}
		else
		{
			myAudio.PlayOneShot(evil);
			particles.SetActive(false);
			UnityEngine.Object.Instantiate(flash, new Vector3(transform.position.x, transform.position.y, -8f), Quaternion.identity);
			movementOn = false;
			scoreObj.BroadcastMessage("deleteMe");
			startGuy.SendMessage("Death");
			yield return new WaitForSeconds(1f);
			Application.LoadLevel(Application.loadedLevel);
		}
		if (PCMode)
		{
			// score only grows from 0, so the cast to uint keeps its value.
			addScore = (uint)score;
			addScore2 = score.ToString();
			adderScore = true;
		}
	}

	/// <summary>
	/// Retry's reload, 0.3 s after the click; reloading resets every instance field while statics
	/// keep their values.
	/// </summary>
	public virtual IEnumerator load()
	{
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel(Application.loadedLevel);
	}
}
