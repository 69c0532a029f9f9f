/*
 * Base class for screen controllers. It gives each screen shared button handlers that play the
 * click sound and then call the matching GameManager action, plus empty direction callbacks for
 * IDirectionListener. Subclasses override the virtual handlers to gate or remap them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityGameApp;
using Common = Assets.Scripts.Common;

namespace UnityGameApp
{
	public abstract class SceneController : MonoBehaviour, IDirectionListener
	{
        /// <summary>
        /// These three hooks are empty defaults for subclasses to fill in.
        /// </summary>
        public virtual void OnMenuButtonClick() { }

        public virtual void OnHomeButtonClick() { }

        public virtual void OnBackButtonClick() { }

        public virtual void MenuButtonClick()
		{
			SoundManagerController.instance.PlaySound (Common.Sounds.Click);
			GameManager.instance.Menu();
		}
	
		/// <summary>
		/// PlayButtonClick and RestartButtonClick both call RestartGame.
		/// </summary>
		public virtual void PlayButtonClick()
		{
			SoundManagerController.instance.PlaySound (Common.Sounds.Click);
			GameManager.instance.RestartGame();
		}
	
		public virtual void ExitButtonClick()
		{
			SoundManagerController.instance.PlaySound (Common.Sounds.Click);
			GameManager.instance.EndGame();
		}

		public void ResumeButtonClick()
		{
			SoundManagerController.instance.PlaySound (Common.Sounds.Click);
			GameManager.instance.Resume();
		}

		public void RateAppButtonClick()
		{
			SoundManagerController.instance.PlaySound (Common.Sounds.Click);
			GameManager.instance.RateApp();
		}

		public virtual void RestartButtonClick()
		{
			SoundManagerController.instance.PlaySound (Common.Sounds.Click);
			GameManager.instance.RestartGame();
		}

		public virtual void LeaderBoardButtonClick()
		{
			SoundManagerController.instance.PlaySound (Common.Sounds.Click);
			GameManager.instance.ShowLeaderBoard();
		}

		/// <summary>
		/// Direction callbacks do nothing unless a subclass overrides them.
		/// </summary>
		public virtual void onLeft()
		{

		}
		
		public virtual void onRight()
		{

		}
		
		public virtual void onUp()
		{

		}

		public virtual void onDown()
        {

        }
     	
	}
}
