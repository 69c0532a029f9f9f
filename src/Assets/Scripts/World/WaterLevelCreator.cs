/*
 * Fills a water level with barriers by overriding CreateLandscape, which here only lays obstacle
 * rows. Rows sit every 7.5 units along z, from 10 up to maxZ. Each row rolls one of eight layouts,
 * and a repeat of the previous roll is bumped up by one. That bump can produce a ninth case, which
 * builds the arc barrier on Hard difficulty and leaves the row empty otherwise. Every helper
 * places one instance of an entry from BarriersPrefabs, so that list must hold at least six
 * prefabs, indexes 0 to 5.
 */
using System;
using UnityEngine;
using UnityGameApp;

namespace Assets.Scripts.World
{
    public class WaterLevelCreator : BaseWorldCreator
    {
        protected override void CreateLandscape()
        {
            CreateBorders();
        }

        private void CreateBorders()
        {
            int previousRandomB = 0;
            // Rows are placed at z = 10, 17.5, 25, and so on, while z stays below maxZ; the loop
            // runs zero times if maxZ is 10 or less.
            for (float z = 10; z < maxZ; z += 7.5f)
            {
                // The integer overload of Random.Range excludes its upper bound, so the roll is 1
                // to 8.
                int randomB = UnityEngine.Random.Range(1, 9);

                // A repeated roll becomes the next case so two rows in a row differ, for example 4
                // then 4 becomes 4 then 5, and 8 then 8 becomes 8 then 9.
                if (previousRandomB != 0 && randomB == previousRandomB)
                {
                    randomB++;
                }

                // The stored value is the bumped one, and 9 can never be rolled directly, so a 9
                // is never followed by another 9.
                previousRandomB = randomB;

                if (randomB == 1)
                {
                    CreateSmallFullBarrier(z);
                }
                else if (randomB == 2)
                {
                    CreateRightHeightBarrier(z);
                }
                else if (randomB == 3)
                {
                    CreateLeftHeightBarrier(z);
                }
                else if (randomB == 4)
                {
                    CreateHightLeftBarrier(z);
                }
                else if (randomB == 5)
                {
                    CreateHightRightBarrier(z);
                }
                else if (randomB == 6)
                {
                    CreateHightCenterBarrier(z);
                }
                else if (randomB == 7)
                {
                    CreateWoodMoveBarrier(z);
                }
                else if (randomB == 8)
                {
                    CreateRotateWoodBarrier(z);
                }
                else if (randomB == 9 && GameManager.instance.Settings.Difficulty == Assets.Scripts.Common.Difficulties.Hard)
                {
                    CreateWoodArcBarrier(z);
                }


            }
        }

        /// <summary>
        /// Prefab 1 placed half a unit right of center; its rotation is taken from prefab 0.
        /// </summary>
        private void CreateRightHeightBarrier(float z)
        {
            Instantiate(BarriersPrefabs[1], new Vector3(0.5f, 0, z), BarriersPrefabs[0].transform.rotation);
        }

        private void CreateLeftHeightBarrier(float z)
        {
            Instantiate(BarriersPrefabs[1], new Vector3(-0.5f, 0, z), BarriersPrefabs[0].transform.rotation);
        }

        private void CreateSmallFullBarrier(float z)
        {
            Instantiate(BarriersPrefabs[0], new Vector3(0, 0, z), Quaternion.identity);

        }

        private void CreateWoodMoveBarrier(float z)
        {
            Instantiate(BarriersPrefabs[4], new Vector3(0, 0, z), Quaternion.identity);

        }

        /// <summary>
        /// Prefab 2 is reused at x = -0.6, 0 and 0.6 by this method and the two that follow.
        /// </summary>
        private void CreateHightLeftBarrier(float z)
        {
            Instantiate(BarriersPrefabs[2], new Vector3(-0.6f, 0, z), Quaternion.identity);

        }

        private void CreateHightRightBarrier(float z)
        {
            Instantiate(BarriersPrefabs[2], new Vector3(0.6f, 0, z), Quaternion.identity);

        }

        private void CreateHightCenterBarrier(float z)
        {
            Instantiate(BarriersPrefabs[2], new Vector3(0f, 0, z), Quaternion.identity);

        }

        private void CreateRotateWoodBarrier(float z)
        {
            // Raised to y = 0.34, unlike the other barriers, which sit at y = 0.
            Instantiate(BarriersPrefabs[5], new Vector3(0, 0.34f, z), Quaternion.identity);
        }

        private void CreateWoodArcBarrier(float z)
        {
            Instantiate(BarriersPrefabs[3], new Vector3(0, 0, z), Quaternion.identity);
        }
    }
}
