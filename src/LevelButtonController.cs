/*
 * Drives one level button on the select-level page. On Start it decides from the saved max level
 * whether the level is unlocked, then shows either the lock or the earned stars, and tints the
 * button if it is the selected level. A click on an unlocked button plays a sound, stores the
 * level as the last level, and highlights the button. It then tells its page controller, which
 * calls UnSelected on the previously highlighted button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityGameApp;
using Common = Assets.Scripts.Common;

public class LevelButtonController : MonoBehaviour
{
	public Text	     ButtonText;
	public Image	 LockImage;
	public Image     ImageStar1;
	public Image     ImageStar2;
	public Image     ImageStar3;
	
	public Image     ImageStarEmpty1;
	public Image     ImageStarEmpty2;
	public Image     ImageStarEmpty3;
	
	public int       Level;
	
	
	private bool _enabled;
	public GroupButtonsController PanelButtonsController;
	public bool IsSelected;
	
	void Start()
	{
		_enabled = GameManager.instance.Settings.MaxLevel < Level;
		// With no level finished yet (max level 0), level 1 is unlocked. Otherwise every level up
		// to and including the max level is unlocked, so a max level of 4 unlocks levels 1 to 4.
		if (GameManager.instance.Settings.MaxLevel == 0 && Level == 1) {
			_enabled = true;	
		} else {
			_enabled = GameManager.instance.Settings.MaxLevel >= Level;
		}
		
		LockImage.gameObject.SetActive (!_enabled);
		GetComponent<Button> ().interactable = _enabled;
		SetStarVisible ();
		
		ButtonText.text = string.Format ("{0}\nLevel", Level);
		
		
		if (this.IsSelected)
		{
			GetComponent<Image>().color = new Color(0.153f, 0.286f, 0.38f);
		}
	}
	
	public void SetStarVisible ()
	{
		if (_enabled) {
			// Full stars fill from the left: a count of 2 shows full stars 1 and 2 and the empty
			// outline for star 3.
			var starCount = GameManager.instance.Settings.GetStarCount (Level);
			
			SetVisibleStar (starCount >= 1, ImageStar1, ImageStarEmpty1);
			SetVisibleStar (starCount >= 2, ImageStar2, ImageStarEmpty2);
			SetVisibleStar (starCount >= 3, ImageStar3, ImageStarEmpty3);
		} else {
			// Locked levels show no star images at all, neither full nor empty.
			ImageStar1.gameObject.SetActive (false);
			ImageStarEmpty1.gameObject.SetActive (false);
			ImageStar2.gameObject.SetActive (false);
			ImageStarEmpty2.gameObject.SetActive (false);
			ImageStar3.gameObject.SetActive (false);
			ImageStarEmpty3.gameObject.SetActive (false);
		}
	}
	
	private void SetVisibleStar (bool visible, Image fullStar, Image emptyStar)
	{
		fullStar.gameObject.SetActive (visible);
		emptyStar.gameObject.SetActive (!visible);
	}
	
	public void ButtonClick()
	{
		if (!_enabled)
			return;

		SoundManagerController.instance.PlaySound (Common.Sounds.Click);
		
		GameManager.instance.Settings.LastLevel = Level;
		GetComponent<Image>().color = new Color(0.153f, 0.286f, 0.38f);
		
		PanelButtonsController.UnselectButton (this);
	}


	public void UnSelected ()
	{
		// Locked buttons never receive the highlight, so their color is left as it is.
		if (!_enabled)
			return;

		GetComponent<Image> ().color = new Color (1, 1, 1);
	}
}
