/*
 * Shows the game-over screen with an ad and a sound. The menu, restart and exit buttons are
 * ignored until about one second has passed, counted in Update, and the swipe overrides do nothing
 * either way. Holding Home quits the application.
 */
using UnityEngine;
using Common = Assets.Scripts.Common;

namespace UnityGameApp
{
	public class GameOverSceneController : SceneController
	{
		private float elapsedTime;
		private bool activate;

		void Awake()
		{
			elapsedTime = 0;
		}

		// Use this for initialization
		void Start () 
		{
			GameManager.instance.ShowAds (Screens.GameOver);
			SoundManagerController.instance.PlaySound (Common.Sounds.GameOver);

		}
	
		// Update is called once per frame
		void Update () 
		{
			// Once activate becomes true it is never reset, so the timer stops counting and the
			// buttons stay enabled.
			if (!activate)
			{
				if (elapsedTime == 0)
				{
					elapsedTime = Time.deltaTime;
				}
				else 
				{
					elapsedTime+= Time.deltaTime;
				}
				
				if (elapsedTime > 1)
				{
					activate = true;
				}
			}
			
			if (Input.GetKey(KeyCode.Menu))
			{
			}
			
			if (Input.GetKey(KeyCode.Escape))
			{
			}
			
			if (Input.GetKey(KeyCode.Home))
			{
				Application.Quit();
			}
		}
		
		public override void onLeft()
		{
			if (!activate)
				return;
		}
		
		public override void onRight()
		{
			if (!activate)
				return;
		}
		
		public override void onUp()
		{
			if (!activate)
				return;
		}

		public override void MenuButtonClick()
		{
			if (!activate)
				return;

			base.MenuButtonClick();
		}
	
		public override void RestartButtonClick()
		{
			if (!activate)
				return;

			base.RestartButtonClick();
		}
	
		public override void ExitButtonClick()
		{
			if (!activate)
				return;

			base.ExitButtonClick();
		}
	
	}
}
