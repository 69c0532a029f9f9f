using UnityEngine;
using UnityEngine.UI;
using UnityGameApp;
using Common = Assets.Scripts.Common;

public class NextLevelSceneController : MonoBehaviour 
{

	public Text LevelNumber;
	private float startTime;

	void Awake()
	{
		startTime = 0;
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
		// Time counts only after the ad closes. The level-up sound plays on the first such frame,
		// and the game starts once the total passes 1.5 seconds.
		if (GameManager.instance.AdClosed)
		{
			if (startTime == 0)
			{
				SoundManagerController.instance.PlaySound (Common.Sounds.LevelUp);
				startTime = Time.deltaTime;
			}
			else 
			{
				startTime+= Time.deltaTime;
			}
			
			if (startTime > 1.5)
			{
				GameManager.instance.PlayGame();
			}
		}
	}
}
