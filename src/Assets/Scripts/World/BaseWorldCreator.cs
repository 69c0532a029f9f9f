/*
 * Builds one level of a straight track along +z. Awake spawns the player chosen in settings. Start
 * then derives the track length maxZ from the current level, moves the finish marker just past it,
 * and fills the track with road tiles, coins, extra-life items and the subclass's landscape. Every
 * placement loop and subclass reads maxZ, so Start must set it before any of them run. The coin
 * pass also writes the level's highest reachable score back to the game manager.
 */
using Assets.Scripts.Common;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityGameApp;

namespace Assets.Scripts.World {
    public abstract class BaseWorldCreator : MonoBehaviour {
        private GameObject _finishGameObject;
        /// <summary>
        /// Префаб элемента дороги.
        /// </summary>
        public GameObject RoadPrefab;
        public GameObject SilverCoinPrefab;
        public GameObject GoldCoinPrefab;
        public GameObject LiveItemPrefab;

        public List<GameObject> BarriersPrefabs;
        public List<GameObject> LandPrefabs; 
        public List<GameObject> PlayerPrefabs;

        private void Awake() {
            CreatePlayer();
        }

		/// <summary>
		/// Track length in world z; each level adds 10, so level 0 gives 100 and level 2 gives 120.
		/// </summary>
		protected float maxZ;
		// Use this for initialization
		private  void Start() {
            maxZ = (100 + 10 * GameManager.instance.Score.Level);
            _finishGameObject = GameObject.FindGameObjectsWithTag(ItemTags.Finish).FirstOrDefault();
            // With maxZ 100 the last road tile is at z 98 and the finish lands at z 102.
            _finishGameObject.transform.position = new Vector3(0f, 0f, maxZ + 2f);
            CreadRoad();
            CreateCoins();
            CreateLiveItems();
            CreateLandscape();
        }

        private void CreatePlayer() {
            int playerType = (int)GameManager.instance.Settings.PlayerType;
            // The PlayerTypes value is used as an index into PlayerPrefabs, so the list order must
            // match the enum order.
            Instantiate(PlayerPrefabs[playerType], new Vector3(0, 0.02f, 0), PlayerPrefabs[playerType].transform.rotation);
        }

        private void CreadRoad () {
		    for (int i = 2; i < maxZ; i+=2) {
                Instantiate(RoadPrefab, new Vector3(0f, 0f, i), RoadPrefab.transform.rotation);
            }
        }

		private void CreateLiveItems()
		{
            // Three lives are spread over the track by sixths: with maxZ 100 they land in [10,
            // 33.3], [50, 66.7] and [83.3, 100].
            float z = Random.Range(10, maxZ / 6 * 2);
            CreateLiveItem(z);
            z = Random.Range(maxZ / 6 * 3, maxZ / 6 * 4);
		    CreateLiveItem(z);
            z = Random.Range(maxZ / 6 * 5, maxZ);
		    CreateLiveItem(z);
        }

		private void CreateLiveItem(float z)
		{
            Instantiate(LiveItemPrefab, new Vector3(0f, 0.7f, z), LiveItemPrefab.transform.rotation);
        }

		private void CreateCoins() {
            float x = 0.7f;
            float xCoinDirection = 0f;
            int xCoinCounter = 0;
            int goldCoinCounter = 0;
            int silverCoinCounter = 0;
            bool isGoldCoin = true;
            GameObject coinPrefab = GoldCoinPrefab;
            for (int i = 1; i < maxZ; i += 2) {
                Instantiate(coinPrefab, new Vector3(xCoinDirection, x, i + 0.5f), coinPrefab.transform.rotation);
                // Counted as placed, before the run may switch the kind of the next coin.
                if (isGoldCoin)
                    goldCoinCounter++;
                else silverCoinCounter++;
                // Runs alternate sides. The first 12 coins sit at x 0 as gold; each switch then
                // flips to x -0.7 silver or x 0.7 gold for 11 coins. With maxZ 100 there are 50
                // coins: 28 gold and 22 silver.
                if (xCoinCounter > 10) {                    
                    if (xCoinDirection == -x) {
                        xCoinDirection = x;
                        coinPrefab = GoldCoinPrefab;
                        isGoldCoin = true;
                    }
                    else {
                        xCoinDirection = -x;
                        coinPrefab = SilverCoinPrefab;
                        isGoldCoin = false;
                    }
                    xCoinCounter = 0;
                }
                xCoinCounter++;
            }

		    // Gold counts 2 points and silver 1, so the example gives 28*2 + 22 = 78.
		    GameManager.instance.Score.CurrentLevelMaxPoint = goldCoinCounter * 2 + silverCoinCounter;
		}

        protected abstract void CreateLandscape();
	}
}
