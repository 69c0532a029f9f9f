/*
 * Runs the in-game HUD: level and score labels, life icons, stars, pause and sound toggles, the
 * help start panel and the skip button. Start resets the view from GameManager's score and
 * settings and finds the hero by the Player tag. OnGUI then polls points and lives and refreshes
 * their display only when a value changes. The start panel's button sets the game running and
 * starts the hero moving. ShowSkipButton reveals the earned stars, records any new high score and
 * offers the skip to the next level.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityGameApp;
using Common = Assets.Scripts.Common;

namespace UnityGameApp
{
	public class GameGUIController : MonoBehaviour
	{
		public Button PlayButton;
		public Button MenuButton;
		public Button SkipButton;
		public Button SoundButtonOn;
		public Button SoundButtonOff;
		public GameObject PausePanel;
		public Text PauseTextLabel;
		public GameObject StartPanel;

		public Text PointsValueLabel;
		public Text LevelValueLabel;
		public Image Live1;
		public Image Live2;
		public Image Live3;
		public Image Live4;
		public Image Live5;

		public Image ImageStar1;
		public Image ImageStar2;
		public Image ImageStar3;

		public Text DeadText;
		public Text TestText;
		public Text HighScoreText;
		public Toggle HelpToggle;

		private int points;
		private int live;

		private HeroController2 _heroController;

		// Use this for initialization

		void Start ()
		{
			points = 0;
			live = 0;		

			LevelValueLabel.text = GameManager.instance.Score.Level.ToString ();

			SkipButton.gameObject.SetActive (false);
			HighScoreText.gameObject.SetActive (false);
			HideDeadText ();

			SetPauseGroupVisibility (false);
			
			StartPanel.SetActive (GameManager.instance.Settings.ShowHelp);

			SoundManagerController.instance.PlaySound (Common.Sounds.Ready);

			HideStars ();


			// FirstOrDefault yields null when nothing is tagged Player, and the GetComponent call
			// on it then throws. The scene must therefore hold a Player-tagged object carrying
			// HeroController2.
			_heroController = GameObject.FindGameObjectsWithTag (Common.ItemTags.Player).FirstOrDefault ().GetComponent<HeroController2> ();

			SoundButtonOn.gameObject.SetActive (GameManager.instance.Settings.SoundMode == SoundMode.SoundOn);
			SoundButtonOff.gameObject.SetActive (GameManager.instance.Settings.SoundMode == SoundMode.SoundOff);

			// Lives map to icons: 1 life shows Live1, 2 adds Live2, and 3 or more adds Live3;
			// Live4 and Live5 stay hidden.
			live = GameManager.instance.Score.Live;
			Live5.enabled = false;
			Live4.enabled = false;
			Live3.enabled = live >= 3;
			Live2.enabled = live >= 2;
			Live1.enabled = live > 0;
		}

		private void HideStars ()
		{
			ImageStar1.gameObject.SetActive (false);
			ImageStar2.gameObject.SetActive (false);
			ImageStar3.gameObject.SetActive (false);
		}

		private void ViewStars ()
		{
			// Stars appear left to right by count, so a count of 2 shows stars 1 and 2.
			var starCount = GameManager.instance.Score.GetStarsCount ();
			ImageStar1.gameObject.SetActive (starCount > 0);
			ImageStar2.gameObject.SetActive (starCount > 1);
			ImageStar3.gameObject.SetActive (starCount > 2);

			// The high-score notice shows, and the stored high score is raised, only when the
			// current points strictly beat it.
			if (GameManager.instance.Settings.HighScore < GameManager.instance.Score.Points) {
				HighScoreText.gameObject.SetActive(true);	
				GameManager.instance.Settings.HighScore = GameManager.instance.Score.Points;			
			}
		}

		private void OnGUI ()
		{
			// Caching the last shown values means label text and icons are rebuilt only when the
			// score or lives actually change, not on every GUI event.
			if (GameManager.instance.Score.Points != points) {
				points = GameManager.instance.Score.Points;
				PointsValueLabel.text = points.ToString ();
			}

			if (GameManager.instance.Score.Live != live) {
				live = GameManager.instance.Score.Live;
				Live3.enabled = live >= 3;
				Live2.enabled = live >= 2;
				Live1.enabled = live > 0;
			}
		}

		public void PauseButtonClick ()
		{
			SoundManagerController.instance.PlaySound (Common.Sounds.Click);
			// Setting timeScale to 0 freezes time-scaled movement while paused. ResumeButtonClick
			// sets it back to 1, so the two handlers must stay paired with the state change.
			GameManager.instance.State = GameState.Pause;
			Time.timeScale = 0;
			GameManager.instance.Pause ();
			SetPauseGroupVisibility (true);
		}

		public void ResumeButtonClick ()
		{
			SoundManagerController.instance.PlaySound (Common.Sounds.Click);
			GameManager.instance.State = GameState.Running;
			Time.timeScale = 1;
			GameManager.instance.Resume();
			SetPauseGroupVisibility (false);
		}

		/// <summary>
		/// The two sound handlers swap which of the two buttons is visible, so exactly one shows,
		/// and they store the matching SoundMode.
		/// </summary>
		public void SoundOnButtonClick()
		{
			SoundManagerController.instance.PlaySound (Common.Sounds.Click);
			SoundButtonOn.gameObject.SetActive (false);
			SoundButtonOff.gameObject.SetActive (true);
			GameManager.instance.Settings.SoundMode = SoundMode.SoundOff;
		}

		public void SoundOffBtuunClick()
		{
			SoundManagerController.instance.PlaySound (Common.Sounds.Click);
			SoundButtonOn.gameObject.SetActive (true);
			SoundButtonOff.gameObject.SetActive (false);
			GameManager.instance.Settings.SoundMode = SoundMode.SoundOn;
		}

		public void MenuButtonClick ()
		{
			SoundManagerController.instance.PlaySound (Common.Sounds.Click);
			GameManager.instance.Menu ();
		}

		public void StartButtonClick ()
		{
			SoundManagerController.instance.PlaySound (Common.Sounds.Click);
			StartPanel.SetActive (false);
			SoundManagerController.instance.PlaySound (Common.Sounds.Go);

			// The toggle's state is saved as the show-help setting, which Start reads next time to
			// decide whether the panel appears.
			GameManager.instance.Settings.ShowHelp = HelpToggle.isOn;
			GameManager.instance.State = GameState.Running;
			// The hero begins moving only after this click, once the state is Running.
			_heroController.StartMove ();
		}

		public void SkipButtonClick ()
		{
			SoundManagerController.instance.PlaySound (Common.Sounds.Click);
			GameManager.instance.LevelUp ();
		}

		public void ShowSkipButton ()
		{
			ViewStars ();
			SkipButton.gameObject.SetActive (true);
		}

		private void SetPauseGroupVisibility (bool visible)
		{
			PauseTextLabel.gameObject.SetActive (visible);
			PlayButton.gameObject.SetActive (visible);
			MenuButton.gameObject.SetActive (visible);

			PausePanel.SetActive(visible);
		}



		/// <summary>
		/// The test buttons steer the hero directly, one step left or right.
		/// </summary>
		public void TestButtonClick()
		{
			_heroController.MoveLeft ();
		}
		
		public void TestButton2Click()
		{
			_heroController.MoveRight ();
		}

		/// <summary>
		/// The swipe and tap handlers only write a line into TestText with the current frame's
		/// delta time.
		/// </summary>
		private void OnSwipeRight()
		{
			TestText.text = "OnSwipeRight Time: " + Time.deltaTime;
		}

		private void OnSwipeLeft()
		{
			TestText.text = "OnSwipeLeft Time: " + Time.deltaTime;
		}

		private void OnSwipeUp()
		{
			TestText.text = "OnSwipeUp Time: " + Time.deltaTime;
		}

		private void OnSwipeDown()
		{
			TestText.text = "OnSwipeDown Time: " + Time.deltaTime;
		}

		private void OnTap()
		{
			TestText.text = "OnTap Time: " + Time.deltaTime;
		}

		void OnLevelEnd()
		{

			SkipButton.gameObject.SetActive (true);
		}

		void Update ()
		{
		
		}

		public void ShowDeadText()
		{
			DeadText.gameObject.SetActive (true);
		}

		public void HideDeadText()
		{
			DeadText.gameObject.SetActive (false);
		}
	}
}
