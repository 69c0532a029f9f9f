/*
 * Pause screen controller that maps swipes to buttons: left restarts through PlayButtonClick,
 * right goes to the menu, and up ends the game. Holding Home quits the application.
 */
using UnityEngine;

namespace UnityGameApp
{
	public class PauseSceneController : SceneController
	{
		
		void Awake ()
		{
			
		}
		
		// Use this for initialization
		void Start () 
		{

		}
		
		// Update is called once per frame
		void Update () 
		{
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
			PlayButtonClick();
		}
		
		public override void onRight()
		{
			MenuButtonClick();
		}
		
		public override void onUp()
		{
			ExitButtonClick();
		}
	}
}
