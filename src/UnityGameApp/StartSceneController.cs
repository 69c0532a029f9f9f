using UnityEngine;
using UnityEngine.UI;

namespace UnityGameApp {
	/// <summary>
	/// Start screen controller; swipe left and right are overridden to do nothing.
	/// </summary>
	public class StartSceneController : SceneController
	{

		// Use this for initialization
		void Awake () {

		}

		void Start () {
		
		}
	
		// Update is called once per frame
		void Update () {
			if (Input.GetKey(KeyCode.Home))
			{
			}
			if (Input.GetKey(KeyCode.Escape))
			{
			}
			// Only the Menu key quits; Home and Escape are read but have no effect.
			if (Input.GetKey(KeyCode.Menu))
			{
				Application.Quit();
			}
		}

		public override void onLeft () {
		}

		public override void onRight () {
		}
	}
}
