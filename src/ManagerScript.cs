/*
 * Runs a timed level. Update counts the time field down and writes score, earnings and remaining
 * whole seconds to PlayerPrefs and the UI texts. Other scripts call CoinCounter, Score and
 * OtherScore to raise the counters. Collecting coinTarget coins loads the game-over scene as a
 * completion, and reaching zero seconds loads it as a crash. Pause and Resume stop and restart
 * play through Time.timeScale and swap which pause-menu objects are shown.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ManagerScript : MonoBehaviour
{
	public float time = 70f;

	private int gameTime;

	public GameObject restart;

	public GameObject resume;

	public GameObject menu;

	public GameObject pause;

	public GameObject background;

	[HideInInspector]
	public int score;

	[HideInInspector]
	public int coin;

	public int totalScore;

	public Text timebar;

	public Text scorebar;

	public Text Target;

	public Text Coin;

	public int coinTarget;

	public GameObject Car1;

	public GameObject Car2;

	public GameObject Car3;

	public GameObject popup;

	public Text pop;

	private IEnumerator PopUp()
	{
		yield return new WaitForSeconds(2f);
		this.popup.SetActive(false);
		this.pop.gameObject.SetActive(false);
	}

	private void Start()
	{
		Time.timeScale = 1f;
		PlayerPrefs.SetInt("RateUs", 1);
		this.pop.text = "Target " + this.coinTarget.ToString();
		PlayerPrefs.SetInt("Earning", 0);
		// A stored vehicle choice of 1, 2 or 3 enables only the matching car; any other value
		// leaves all three as they were set in the scene.
		if (PlayerPrefs.GetInt("Vehicle") == 1)
		{
			this.Car1.SetActive(true);
			this.Car2.SetActive(false);
			this.Car3.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Vehicle") == 2)
		{
			this.Car1.SetActive(false);
			this.Car2.SetActive(true);
			this.Car3.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Vehicle") == 3)
		{
			this.Car1.SetActive(false);
			this.Car2.SetActive(false);
			this.Car3.SetActive(true);
		}
	}

	private void Update()
	{
		this.LevelComplete();
		PlayerPrefs.SetInt("Level", this.score);
		PlayerPrefs.SetInt("Earning", this.totalScore);
		this.Timing();
		PlayerPrefs.SetInt("Time", this.gameTime);
		this.timebar.text = this.gameTime.ToString();
		if (this.gameTime == 0)
		{
			Application.LoadLevel("Game Over");
			PlayerPrefs.SetString("GameOver", "Crash");
			PlayerPrefs.SetInt("Earning", 0);
			PlayerPrefs.SetInt("Level", Application.loadedLevel);
		}
	}

	private void LevelComplete()
	{
		this.Target.text = "Target " + this.coinTarget.ToString();
		this.Coin.text = "Coin Got " + this.coin.ToString();
		// Each CoinCounter call adds one to coin, so with a positive target this test passes on
		// the target-th coin.
		if (this.coin == this.coinTarget)
		{
			Application.LoadLevel("Game Over");
			PlayerPrefs.SetString("GameOver", "LevelComplete");
			PlayerPrefs.SetInt("Earning", this.score);
			this.TotalScore();
			PlayerPrefs.SetInt("Levels", this.score);
			PlayerPrefs.SetInt("Level", Application.loadedLevel);
			PlayerPrefs.SetInt("Time", this.gameTime);
		}
	}

	public void CoinCounter()
	{
		this.coin++;
	}

	private void Timing()
	{
		base.StartCoroutine("PopUp");
		this.time -= Time.deltaTime;
		// The cast truncates toward zero, so 0.7 seconds left becomes 0, which triggers the
		// time-out branch in Update.
		this.gameTime = (int)this.time;
	}

	public void Pause()
	{
		// With a time scale of zero, Time.deltaTime is zero, so the countdown in Timing also stops
		// while the game is paused.
		Time.timeScale = 0f;
		this.restart.SetActive(true);
		this.resume.SetActive(true);
		this.background.SetActive(true);
		this.menu.SetActive(true);
		this.pause.SetActive(false);
	}

	public void BackTOMainMenu()
	{
		Application.LoadLevel(0);
	}

	public void RestartLevel()
	{
		Application.LoadLevel(Application.loadedLevel);
		Time.timeScale = 1f;
	}

	public void Resume()
	{
		Time.timeScale = 1f;
		this.resume.SetActive(false);
		this.background.SetActive(false);
		this.pause.SetActive(true);
		this.menu.SetActive(false);
		this.restart.SetActive(false);
	}

	public void Score()
	{
		this.score += 5;
		PlayerPrefs.SetInt("Earning", this.score);
		this.scorebar.text = "Score " + this.score.ToString();
	}

	private void TotalScore()
	{
		// Adds the stored SetScore to the stored Earning, falling back to score if there is no
		// Earning key; for example, 40 plus 15 gives 55.
		this.totalScore = PlayerPrefs.GetInt("SetScore") + PlayerPrefs.GetInt("Earning", this.score);
		PlayerPrefs.SetInt("TotalEarning", this.totalScore);
	}

	public void OtherScore()
	{
		this.score += 10;
	}
}
