/*
 * Shows the reached level number and an ad. Once GameManager reports the ad closed, it plays the
 * level-up sound and starts the game after about 1.5 seconds of frame time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityGameApp;
using Common = Assets.Scripts.Common;

public class NextLevelSceneController : MonoBehaviour 
{

	public Text LevelNumber;
	private float elapsedTime;

	void Awake()
	{
		elapsedTime = 0;
	}

	// Use this for initialization
	void Start () 
	{
		LevelNumber.text = GameManager.instance.Score.Level.ToString ();
		GameManager.instance.ShowAds (Screens.NextLevel);
	}

	// Update is called once per frame
	void Update () 
	{
		if (GameManager.instance.AdClosed)
		{
			// A zero timer marks the first frame after the ad closes, so the level-up sound plays
			// only once.
			if (elapsedTime == 0)
			{
				SoundManagerController.instance.PlaySound (Common.Sounds.LevelUp);
				elapsedTime = Time.deltaTime;
			}
			else 
			{
				elapsedTime+= Time.deltaTime;
			}
			
			if (elapsedTime > 1.5)
			{
				GameManager.instance.PlayGame();
			}
		}
	}
}
