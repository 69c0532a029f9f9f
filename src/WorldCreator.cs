/*
 * Builds a road level when the scene starts. Its length is zMax, which is 100 plus 10 per level of
 * the current score. The finish marker is moved just past the end of the road. Start then lays
 * road tiles, coin lanes, randomized obstacle rows and three life pickups, in that order. The
 * rock, tree and cactus helpers scatter scenery on both sides of the road using the same 2-unit z
 * step. Every obstacle helper instantiates a fixed index of RoadBlockPrefabs at a fixed offset, so
 * that list's order decides which object each case builds.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Assets.Scripts.Common;

public class WorldCreator : MonoBehaviour {
    private GameObject _finishGameObject;
    public GameObject RoadPrefab;
    public GameObject SilverCoinPrefab;
    public GameObject GoldCoinPrefab;
    public GameObject LiveItemPrefab;
    public List<GameObject> BarriersPrefabs;
    public List<GameObject> LandPrefabs;
    public List<GameObject> TreePrefabs;
    public List<GameObject> CactusesPrefabs;
    public List<GameObject> RocksPrefabs;
    public List<GameObject> RoadBlockPrefabs;

    /// <summary>
    /// Level length along z; Start adds the level bonus once, so every later loop reads the final
    /// value.
    /// </summary>
    private float zMax = 100;

    void Start()
    {
        // For example, Level 3 gives 100 + 30 = 130.
        zMax = zMax + 10 * UnityGameApp.GameManager.instance.Score.Level;
        // Takes the first object tagged Finish; the next line assumes at least one exists in the
        // scene.
        _finishGameObject = GameObject.FindGameObjectsWithTag(ItemTags.Finish).FirstOrDefault();
        // Placing the finish at zMax + 2 keeps it beyond the last road tile and obstacle row.
        _finishGameObject.transform.position = new Vector3(0, 0, zMax + 2);
        CreadRoad();
        CreateCoins();
        CreateBorders();
        CreateLiveItems();
    }

    private void CreadRoad()
    {
        // Tiles go at z = 2, 4, … below zMax, so zMax = 100 gives 49 tiles, from 2 to 98.
        for (int z = 2; z < zMax; z = z + 2)
        {
            // The small y lift keeps the road just above the ground it sits on.
            Instantiate(RoadPrefab, new Vector3(0, 0.02f, z), RoadPrefab.transform.rotation);
        }
    }

    private void CreateLiveItems()
    {
        for (int i = 0; i < 3; i++)
        {
            // Because zMax is a float, the float overload is used, so z is any value from 10 to
            // zMax, both ends included; pickups can land on an obstacle row.
            float z = Random.Range(10, zMax);
            CreateLiveItem(z);
        }
    }

    private void CreateBorders()
    {
        int previousRandomB = 0;
        // Rows every 7.5 units from z = 10; for zMax = 100 that is 12 rows, the last at z = 92.5.
        for (float z = 10; z < zMax; z += 7.5f)
        {
            // Rolls 1 to 7, because the integer Random.Range excludes 8.
            int randomB = UnityEngine.Random.Range(1, 8);

            // A repeated roll is bumped by one, so two rows in a row never use the same case; only
            // a 7 after a 7 reaches case 8.
            if (previousRandomB != 0 && randomB == previousRandomB)
            {
                randomB++;
            }
            
            previousRandomB = randomB;

            if (randomB == 1)
            {
                // Cases 1, 2, 3 and 7 each split 50/50 between two variants, using a roll from 0
                // to 9 tested against 5.
                int randomA = UnityEngine.Random.Range(0, 10);

                if (randomA < 5)
                {
                    CreateFullBlock(z);
                }
                else
                {
                    CreateFullSmall(z);
                }
            }
            else if (randomB == 2)
            {
                int randomA = UnityEngine.Random.Range(0, 10);
                if (randomA < 5)
                {
                    CreateLeftSmall(z);
                }
                else
                {
                    CreateSmallLeftBlock(z);
                }
            }
            else if (randomB == 3)
            {
                int randomA = UnityEngine.Random.Range(0, 10);
                if (randomA < 5)
                {
                    CreateSmallRightBlock(z);
                }
                else
                {
                    CreateRightSmall(z);
                }
            }
            else
            {
                if (randomB == 4)
                {
                    CreateWater(z);
                }
                else if (randomB == 5)
                {
                    CreateHeightBarrier(z);
                }

                else if (randomB == 6)
                {
                    CreateUpDownMoveRockBarrier(z);
                }
                else if (randomB == 7)
                {
                    int randomA = UnityEngine.Random.Range(0, 10);

                    if (randomA < 5)
                    {
                        CreateHeight2Barrier(z);
                    }
                    else
                    {
                        CreateBrokenTreeBarrier(z);
                    }
                }
                else if (randomB == 8)
                {
                    CreateLeftRigthMoveRockBarrier(z);
                }

            }

           
        }
    }

    private void CreateFullBlock(float z)
    {
        var borderLevel = Instantiate(RoadBlockPrefabs[1], new Vector3(0, 0, z), RoadBlockPrefabs[1].transform.rotation);
        // Stretched to 1.8 along x so one block spans the road width.
        borderLevel.transform.localScale = new Vector3(1.8f, 1, 1);
    }

    private void CreateSmallLeftBlock(float z)
    {
        var borderLevel = Instantiate(RoadBlockPrefabs[0], new Vector3(-0.5f, 0, z), RoadBlockPrefabs[0].transform.rotation);
        // Narrowed to 0.8 along x, covering the left side only; the next method mirrors it at x =
        // 0.5.
        borderLevel.transform.localScale = new Vector3(0.8f, 1, 1);
    }

    private void CreateSmallRightBlock(float z)
    {
        var borderLevel = Instantiate(RoadBlockPrefabs[0], new Vector3(0.5f, 0, z), RoadBlockPrefabs[0].transform.rotation);
        borderLevel.transform.localScale = new Vector3(0.8f, 1, 1);
    }

    private void CreateFullSmall(float z)
    {
        // Despite its name, this places prefab 2 off center at x = 0.7.
        Instantiate(RoadBlockPrefabs[2], new Vector3(0.7f, 0, z), RoadBlockPrefabs[2].transform.rotation);

    }

    private void CreateLeftSmall(float z)
    {
        Instantiate(RoadBlockPrefabs[3], new Vector3(-0.2f, 0, z), RoadBlockPrefabs[3].transform.rotation);

    }

    private void CreateRightSmall(float z)
    {
        Instantiate(RoadBlockPrefabs[3], new Vector3(0.7f, 0, z), RoadBlockPrefabs[3].transform.rotation);

    }

    private void CreateWater(float z)
    {
        // Set at y = 0.03, just above the road tiles at 0.02.
        var borderLevel = Instantiate(RoadBlockPrefabs[6], new Vector3(0, 0.03f, z), RoadBlockPrefabs[6].transform.rotation);

        // Copies the prefab's own scale onto the instance, as the two height barriers below also
        // do.
        borderLevel.transform.localScale = RoadBlockPrefabs[6].transform.localScale;
    }

    private void CreateHeightBarrier(float z)
    {
        var borderLevel = Instantiate(RoadBlockPrefabs[7], new Vector3(-0.3f, 0.9f, z), RoadBlockPrefabs[7].transform.rotation);
        borderLevel.transform.localScale = RoadBlockPrefabs[7].transform.localScale;
    }

    private void CreateUpDownMoveRockBarrier(float z)
    {
        // Starts below the road surface at y = -0.6 and uses no rotation.
        Instantiate(RoadBlockPrefabs[8], new Vector3(0f, -0.6f, z), Quaternion.identity);
    }

    private void CreateHeight2Barrier(float z)
    {
        var borderLevel = Instantiate(RoadBlockPrefabs[9], new Vector3(0.4f, 0.44f, z), RoadBlockPrefabs[9].transform.rotation);
        borderLevel.transform.localScale = RoadBlockPrefabs[9].transform.localScale;
    }

    private void CreateLeftRigthMoveRockBarrier(float z)
    {
        Instantiate(RoadBlockPrefabs[10], new Vector3(-0.6f, 0f, z), Quaternion.identity);
    }

    private void CreateBrokenTreeBarrier(float z)
    {
        Instantiate(RoadBlockPrefabs[11], new Vector3(0.2f, 0.02f, z), RoadBlockPrefabs[11].transform.rotation);
    }

    private void CreateRocks()
    {
        // Rocks use a wider band, 3.5 to 7 units out on each side, than trees and cactuses, which
        // use 2 to 4.
        float xLeftMin = -7;
        float xLeftMax = -3.5f;
        float xRigthMin = 3.5f;
        float xRigthMax = 7f;
        for (int z = 2; z < zMax; z = z + 2)
        {
            // Each 2-unit step gets one left and one right object, each jittered up to 0.5 along z
            // around the step.
            float minZ = z - 0.5f;
            float maxZ = z + 0.5f;
            CreateRock(new Vector3(Random.Range(xLeftMin, xLeftMax), 0, Random.Range(minZ, maxZ)));
            CreateRock(new Vector3(Random.Range(xRigthMin, xRigthMax), 0, Random.Range(minZ, maxZ)));
        }
    }

    private void CreateRock(Vector3 position)
    {
        // Picks an index from 0 to 14, so RocksPrefabs needs at least 15 entries.
        int prefabIndex = Random.Range(0, 15);
        // Uniform scale from 1 to 1.2, applied the same on all three axes.
        float scaler = Random.Range(1f, 1.2f);
        var rock = Instantiate(RocksPrefabs[prefabIndex], position, Quaternion.identity);
        rock.transform.localScale = new Vector3(scaler, scaler, scaler);
    }

    private void CreadTrees()
    {
        float xLeftMin = -4;
        float xLeftMax = -2f;
        float xRigthMin = 2f;
        float xRigthMax = 4f;
        for (int z = 2; z < zMax; z = z + 2)
        {
            float minZ = z - 0.5f;
            float maxZ = z + 0.5f;
            CreateTree(new Vector3(Random.Range(xLeftMin, xLeftMax), 0, Random.Range(minZ, maxZ)));
            CreateTree(new Vector3(Random.Range(xRigthMin, xRigthMax), 0, Random.Range(minZ, maxZ)));
        }
    }

    private void CreateTree(Vector3 position)
    {
        // Index from 0 to 14, so TreePrefabs needs 15 entries; trees are shrunk to 0.3–0.5 of
        // prefab size.
        int prefabIndex = Random.Range(0, 15);
        float scaler = Random.Range(0.3f, 0.5f);
        var tree = Instantiate(TreePrefabs[prefabIndex], position, Quaternion.identity);
        tree.transform.localScale = new Vector3(scaler, scaler, scaler);
    }

    /// <summary>
    /// Lays one coin every 2 units starting at z = 1.5, switching lane and coin type in runs. The
    /// first run is 12 gold coins in the center. After that, runs alternate between 11 silver coins
    /// at x = -0.7 and 11 gold coins at x = 0.7.
    /// </summary>
    private void CreateCoins()
    {
        // Every coin sits at height 0.7; x is its lane.
        float y = 0.7f;
        float x = 0f;
        int coinCounter = 0;
        GameObject coin = GoldCoinPrefab;
        // Coins go at z + 0.5, so they fall on odd-plus-half positions, between the road tiles'
        // even z values.
        for (int z = 1; z < zMax; z = z + 2)
        {
            Instantiate(coin, new Vector3(x, y, z + 0.5f), coin.transform.rotation);

            // The check runs after each coin is placed. The first run counts from 0 and switches
            // on the 12th coin. Later runs restart at 1 after the reset and increment, so they
            // switch after 11 coins.
            if (coinCounter > 10)
            {
                // An exact comparison holds because x is only ever assigned this same literal.
                if (x == -0.7f)
                {
                    x = 0.7f;
                    coin = GoldCoinPrefab;
                }
                else
                {
                    x = -0.7f;
                    coin = SilverCoinPrefab;
                }

                coinCounter = 0;
            }

            coinCounter++;
        }
    }

    private void CreateLiveItem(float z)
    {
        // Life pickups are always centered at x = 0 and raised to y = 0.5.
        Instantiate(LiveItemPrefab, new Vector3(0, 0.5f, z), LiveItemPrefab.transform.rotation);
    }

    private void CreateCactuses()
    {
        float xLeftMin = -4;
        float xLeftMax = -2f;
        float xRigthMin = 2f;
        float xRigthMax = 4f;
        for (int z = 2; z < zMax; z = z + 2)
        {
            float minZ = z - 0.5f;
            float maxZ = z + 0.5f;
            CreateCactus(new Vector3(Random.Range(xLeftMin, xLeftMax), 0, Random.Range(minZ, maxZ)));
            CreateCactus(new Vector3(Random.Range(xRigthMin, xRigthMax), 0, Random.Range(minZ, maxZ)));
        }
    }

    private void CreateCactus(Vector3 position)
    {
        // Index from 0 to 16, so CactusesPrefabs needs at least 17 entries.
        int prefabIndex = Random.Range(0, 17);
        // Cactuses keep a unit scale, unlike rocks and trees, which are scaled at random.
        float scaler = 1f;
        var cactus = Instantiate(CactusesPrefabs[prefabIndex], position, Quaternion.identity);
        cactus.transform.localScale = new Vector3(scaler, scaler, scaler);
    }
}
