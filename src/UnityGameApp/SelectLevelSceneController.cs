/*
 * Runs the level-select screen as pages of level buttons. It instantiates one
 * GroupButtonsController page for the current page number and replaces that page when the user
 * pages up or down. The down button is disabled on page 0, and Escape or Home returns to the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using Common = Assets.Scripts.Common;

namespace UnityGameApp
{
	public class SelectLevelSceneController : SceneController
	{
		
		public GameObject LevelPanelPrefab;
		public Button DownButton;
		
		private GameObject currentGroup;
		private int currentNumber;
		
		void Awake()
		{

		}

		// Use this for initialization
		void Start () 
		{
			CreateGroupButons ();

			DownButton.interactable = currentNumber != 0;
		}

		/// <summary>
		/// Number must be set here, before the new page's Start runs, because Start uses it to pick
		/// the first level on the page.
		/// </summary>
		private void CreateGroupButons ()
		{
			currentGroup = Instantiate (LevelPanelPrefab);
			currentGroup.transform.SetParent (this.transform, false);
			currentGroup.transform.localScale = new Vector3 (1, 1, 1);
			var groupController = currentGroup.GetComponent<GroupButtonsController> ();
			groupController.Number = currentNumber;
		}

		// Update is called once per frame
		void Update () 
		{
			if (Input.GetKey(KeyCode.Escape))
			{
				MenuButtonClick();
			}
			
			if (Input.GetKey(KeyCode.Home))
			{
				MenuButtonClick();
			}
		}

		public override void onLeft()
		{
		}
		
		public override void onRight()
		{
		}

		/// <summary>
		/// No upper page limit is checked here. The old page is hidden and destroyed.
		/// </summary>
		public void UpLevelsClickButton ()
		{
			SoundManagerController.instance.PlaySound (Common.Sounds.Click);
			currentNumber += 1;
			// Deactivating the old page hides it at once, because Destroy only removes the object
			// at the end of the frame.
			currentGroup.SetActive (false);
			Destroy (currentGroup);
			CreateGroupButons ();
			DownButton.interactable = currentNumber != 0;
		}

		public void DownLevelClickButton ()
		{
			// Page 0 is the floor, and this guard keeps the page number from going negative.
			if (currentNumber == 0)
				return;

			SoundManagerController.instance.PlaySound (Common.Sounds.Click);
			currentNumber -= 1;
			currentGroup.SetActive (false);
			Destroy (currentGroup);
			CreateGroupButons ();
			DownButton.interactable = currentNumber != 0;
		}
	}
}
