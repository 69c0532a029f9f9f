/*
 * Keeps one sound player that persists across scenes and plays clips from Sounds by index, unless
 * the sound setting is off.
 */
using UnityEngine;

using System.Collections.Generic;

namespace UnityGameApp 
{
	[RequireComponent (typeof (AudioSource))]
	public class SoundManagerController : MonoBehaviour 
	{
		public static SoundManagerController instance = null;
		private AudioSource audio;
		public List<AudioClip> Sounds;

		void Awake ()
		{
			// Singleton design pattern
			if (instance == null) 
			{
				instance = this;
			} 
			else if (instance != this) 
			{
				Destroy(gameObject);
			}
			DontDestroyOnLoad(gameObject);

			// Set Audio Source Component
			audio = GetComponent<AudioSource>();
		}

		public void PlaySound(int soundIndex)
		{
			if (GameManager.instance.Settings.SoundMode == SoundMode.SoundOff)
			{
				return;
			}
			// soundIndex indexes Sounds directly, so the clip order in the list must match the
			// indices that callers pass.
			AudioClip clip = Sounds [soundIndex];
			audio.PlayOneShot(clip);
		}
	}
}
