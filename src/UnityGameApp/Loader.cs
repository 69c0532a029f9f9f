/*
 * Creates the game manager and sound manager prefabs in Awake, each only when its static instance
 * is still null.
 */
using UnityEngine;

namespace UnityGameApp
{
    public class Loader : MonoBehaviour {
        public GameObject gameManager;
        public GameObject soundManager;

        void Awake()
        {
            if (GameManager.instance == null)
            {
                Instantiate(gameManager);
            }

            if (SoundManagerController.instance == null)
            {
                Instantiate(soundManager);
            }
        }
    }
}
