/*
 * Drives the main menu. Each frame it casts a ray from the mouse, and on mouse release it compares
 * the hit collider against the assigned button objects. The exit dialog is one object that iTween
 * slides to different heights to show or hide it. The three main buttons are switched off by the
 * more-apps button and back on by the dialog's No button. Start loads the ad network and shows the
 * rating prompt when the stored flag is set.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	public GameObject playButton;

	public GameObject moreappsButton;

	public GameObject feedbackButton;

	public GameObject exitDialog;

	public GameObject exitDialogYesButton;

	public GameObject exitDialogNoButton;

	private RaycastHit hit;

	private Ray myRay;

	public GameObject trans;

	private void Awake()
	{
	}

	private void Start()
	{
		AdsTest.LoadAdnetwork();
		// ManagerScript sets this flag to 1 when a level starts. Clearing it after prompting means
		// the prompt appears once per return from a level.
		if (PlayerPrefs.GetInt("RateUs") == 1)
		{
			AdsTest.RateUs();
			PlayerPrefs.SetInt("RateUs", 0);
		}
	}

	private void Update()
	{
		this.myRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		// The ray must hit a collider in the same frame the button is released, so a release over
		// empty space does nothing.
		if (Physics.Raycast(this.myRay, out this.hit) && Input.GetMouseButtonUp(0))
		{
			this.buttonFunctions(this.hit);
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			iTween.MoveTo(this.exitDialog, iTween.Hash(new object[]
			{
				"y",
				-10f,
				"easeType",
				iTween.EaseType.easeOutBack,
				"loopType",
				iTween.LoopType.none,
				"time",
				1f
			}));
			this.trans.SetActive(true);
		}
	}

	private void buttonFunctions(RaycastHit mhit)
	{
		if (mhit.collider.gameObject == this.playButton.gameObject)
		{
			Application.LoadLevel("Vehicle Selection");
		}
		if (mhit.collider.gameObject == this.moreappsButton.gameObject)
		{
			AdsTest.LoadAdmobIntertitial();
			iTween.MoveTo(this.exitDialog, iTween.Hash(new object[]
			{
				"y",
				-9.61f,
				"easeType",
				iTween.EaseType.easeInBack,
				"loopType",
				iTween.LoopType.none,
				"time",
				1f
			}));
			this.playButton.SetActive(false);
			this.moreappsButton.SetActive(false);
			this.feedbackButton.SetActive(false);
		}
		if (mhit.collider.gameObject == this.feedbackButton.gameObject)
		{
			AdsTest.MoreApps();
		}
		if (mhit.collider.gameObject == this.exitDialogYesButton.gameObject)
		{
			Debug.Log("Exit");
			if (Application.platform == RuntimePlatform.Android)
			{
				Application.Quit();
			}
			else
			{
				Application.Quit();
			}
		}
		if (mhit.collider.gameObject == this.exitDialogNoButton.gameObject)
		{
			iTween.MoveTo(this.exitDialog, iTween.Hash(new object[]
			{
				"y",
				-15f,
				"easeType",
				iTween.EaseType.easeInBounce,
				"loopType",
				iTween.LoopType.none,
				"time",
				0.5f
			}));
			this.playButton.SetActive(true);
			this.moreappsButton.SetActive(true);
			this.feedbackButton.SetActive(true);
		}
	}
}
