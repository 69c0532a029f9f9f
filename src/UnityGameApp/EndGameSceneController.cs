/*
 * Shows up to three promotional app buttons on the end-game screen and handles leaving the game.
 * Start hides all three slots, then fills slot N only when promo item N from the application
 * settings is enabled, keeping that item so the matching click handler can open its store page.
 * CloseButtonClick requests an ad and sets a flag. Update exits the game only once that flag is
 * set and GameManager reports the ad closed.
 */
using UnityEngine;
using UnityEngine.UI;
using Common = Assets.Scripts.Common;

namespace UnityGameApp
{
	public class EndGameSceneController : SceneController
	{

		public Button AppButton1;
		public Button AppButton2;
		public Button AppButton3;

		public Text AppText1;
		public Text AppText2;
		public Text AppText3;

		private PromoItem _promoItem1;
		private PromoItem _promoItem2;
		private PromoItem _promoItem3;

		private float startTime;
		private bool exitClicked;

		// Use this for initialization


		void Start ()
		{
		
			AppButton1.gameObject.SetActive (false);
			AppText1.gameObject.SetActive (false);
		
			AppButton2.gameObject.SetActive (false);
			AppText2.gameObject.SetActive (false);
		
			AppButton3.gameObject.SetActive (false);
			AppText3.gameObject.SetActive (false);
		
			var appSettings = GameManager.instance.ApplicationSettings;
		
			if (appSettings.PromoItems.Count == 0)
				return;
		
			// Only the first three list entries are used. A disabled entry leaves its slot hidden
			// and its item null, so its click handler does nothing beyond playing the click sound.
			for (int i = 0; i < appSettings.PromoItems.Count; i++) {
				var item = appSettings.PromoItems [i];
			
				if (i == 0 && item.Enabled) {
					_promoItem1 = item;
					SetPromoInfo (AppButton1, AppText1, item);
					continue;
				}
			
				if (i == 1 && item.Enabled) {
					_promoItem2 = item;
					SetPromoInfo (AppButton2, AppText2, item);
					continue;
				}
			
				if (i == 2 && item.Enabled) {
					_promoItem3 = item;
					SetPromoInfo (AppButton3, AppText3, item);
					break;
				}
			}
		}
	
		void Awake() {
		}

		void Update ()
		{
			if (Input.GetKey (KeyCode.Menu)) {
			}
		
			if (Input.GetKey (KeyCode.Escape)) {
			}
		
			// Holding Home goes through the same ad-then-exit path as the close button.
			if (Input.GetKey (KeyCode.Home)) {
				CloseButtonClick();
			}
		
			if (exitClicked && GameManager.instance.AdClosed) {
				GameManager.instance.Exit();
			}
		}

		public void CloseButtonClick()
		{
			SoundManagerController.instance.PlaySound (Common.Sounds.Click);
			exitClicked = true;
			GameManager.instance.ShowAds(Screens.EndGame);
		}
	
		private void SetPromoInfo(Button appButton, Text appText, PromoItem item)
		{
			appButton.gameObject.SetActive (true);
			appButton.image.sprite = GetPromoSprite(item.GetImage());
			
			appText.gameObject.SetActive (true);
			appText.text = item.AppName;
		}

		private Sprite GetPromoSprite(byte[] array)
		{
			// When LoadImage succeeds the texture takes the decoded image's size; with null bytes
			// the blank 256x256 texture is used as is. The sprite's pivot is its center.
			Texture2D tex = new Texture2D(256, 256);
			if (array != null)
			{
				tex.LoadImage(array);
			}
			return Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
		}

		public void App1ButtonClick()
		{
			SoundManagerController.instance.PlaySound (Common.Sounds.Click);
			if (_promoItem1 == null)
				return;
		
			// Opens the item's package page through the market URL scheme.
			Application.OpenURL(string.Format("market://details?id={0}", _promoItem1.PackageName));
		}
	
		public void App2ButtonClick()
		{
			SoundManagerController.instance.PlaySound (Common.Sounds.Click);
			if (_promoItem2 == null)
				return;
		
			Application.OpenURL(string.Format("market://details?id={0}", _promoItem2.PackageName));
		}
	
		public void App3ButtonClick()
		{
			SoundManagerController.instance.PlaySound (Common.Sounds.Click);
			if (_promoItem3 == null)
				return;
		
			Application.OpenURL(string.Format("market://details?id={0}", _promoItem3.PackageName));
		}
	}
}
