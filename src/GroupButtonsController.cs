/*
 * Builds one page of fifteen level buttons in a grid of three columns and five rows, and tracks
 * which button is highlighted. Start instantiates each button, gives it its level number and a
 * link back to this page, and marks the one matching the current score level as selected. A
 * clicked button later calls UnselectButton, which resets the previous highlight and remembers the
 * new one.
 */
using UnityEngine;
using UnityGameApp;

public class GroupButtonsController : MonoBehaviour
{
	public GameObject LevelButtonPrefab;
	public int Number;
	
	private LevelButtonController _selectedLevelController;
	
	void Awake()
	{
	}
	
	// Use this for initialization
	void Start ()
	{
		const int deltaX = 600;
		const int deltaY = 470;

		const int startX = -deltaX;
		const int startY = 1070;
		
		// Each page covers fifteen consecutive levels: page 0 holds levels 1 to 15, page 1 holds
		// 16 to 30.
		int level = Number * 15 + 1;
		
		float y = startY;
		
		for (int yy = 0; yy < 5; yy++) 
		{
			// Columns sit at x = -600, 0 and 600, and rows step down from 1070 by 470, so the
			// fifth row lands at 1070 - 4 * 470 = -810.
			float x = startX;
			for (int xx = 0; xx < 3; xx++)
			{
				GameObject item = Instantiate (LevelButtonPrefab);
				item.transform.SetParent(this.transform, false);
				item.transform.localScale = new Vector3 (1, 1, 1);
				item.GetComponent<RectTransform>().localPosition = new Vector3(x, y, 0);
				
				var itemController = item.GetComponent<LevelButtonController> ();
				
				itemController.Level = level;
				itemController.PanelButtonsController = this;
				if (level == GameManager.instance.Score.Level)
				{
					_selectedLevelController = itemController;
					itemController.IsSelected = true;
				}
				else
				{
					itemController.IsSelected = false;
				}

				x += deltaX;

				level++;
			}
			y -= deltaY; 
		}

	}
	
	public void UnselectButton (LevelButtonController controller)
	{
		// The old button's color is reset only if it shows a different level, so clicking the
		// highlighted button again keeps it highlighted.
		if (_selectedLevelController != null
		    && _selectedLevelController.Level != controller.Level)
		{
			_selectedLevelController.UnSelected ();
		}
		
		_selectedLevelController = controller;
	}
}
