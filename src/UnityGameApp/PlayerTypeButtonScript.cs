/*
 * Shows a type button that can be selected and locked. Setting IsSelected or IsLock updates the
 * matching image at once, and Start reapplies both images after enabling the button.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityGameApp
{
	public class PlayerTypeButtonScript : MonoBehaviour
	{

		public Button Button;
		public Image TypeImage;
		public Image SelectedImage;
		public Image LockImage;
	
		private bool _isSelected;
		private bool _isLock;
	
		void Start()
		{
			Button.enabled = true;
			LockImage.gameObject.SetActive(_isLock);
			SelectedImage.gameObject.SetActive(_isSelected);
		}
	
		// Update is called once per frame
		void Update()
		{
		
		}
	
		public bool IsSelected 
		{
			get { return _isSelected; }
			set 
			{ 
				SelectedImage.gameObject.SetActive(value);
				_isSelected = value;
			}
		}

		public bool IsLock 
		{
			get { return _isLock; }
			set { 
				_isLock = value; 
				// A locked button stays enabled but not interactable, so it is still shown yet
				// ignores clicks.
				Button.interactable = !value;
				LockImage.gameObject.SetActive(value);
			}
		}
	}
}
