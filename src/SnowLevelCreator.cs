/*
 * Fills a snow level's landscape: two narrow rows of trees at the prefab's own scale, then a
 * barrier every 7.5 units, with a repeated pick bumped to the next kind.
 */
using Assets.Scripts.Common;
using UnityEngine;
using UnityGameApp;

public class SnowLevelCreator : Assets.Scripts.World.BaseWorldCreator
{
    protected override void CreateLandscape() {
        CreadTrees();
        CreateBorders();
    }

    private void CreadTrees()
    {
        float rStep = -4;
        float rStepEnd = -2;
        float lStep = 2;
        float lStepEnd = 4;
        // A tree pair every 2 units from z 2, left at x in [-4, -2] and right at [2, 4]; with maxZ
        // 100 that is 49 pairs.
        for (int i = 2; i < maxZ; i+=2)
        {
            CreateTree(new Vector3(UnityEngine.Random.Range(rStep, rStepEnd), 0f, UnityEngine.Random.Range(i - 0.5f, i + 0.5f)));
            CreateTree(new Vector3(UnityEngine.Random.Range(lStep, lStepEnd), 0f, UnityEngine.Random.Range(i - 0.5f, i + 0.5f)));
        }
    }

    private void CreateTree(Vector3 position) {
        // The int upper bound is exclusive, so Count lets every LandPrefabs entry be chosen.
        int prefabIndex = UnityEngine.Random.Range(0, LandPrefabs.Count);
        var tree = Instantiate(LandPrefabs[prefabIndex], position, Quaternion.identity);
        tree.AddComponent<RoadBlockController>();
    }

    private void CreateBorders()
    {
        int previousBarrierIndex = 0;
        for (float i = 10; i < maxZ; i += 7.5f)
        {
            // Range(1, 5) gives 1 to 4, so the snow sphere (5) is placed only when a 4 repeats. A
            // 4 places the arc on Hard and nothing otherwise.
            int barrierIndex = UnityEngine.Random.Range(1, 5);
            //для исключения одинаковых последовательностей.
            if (previousBarrierIndex != 0 && barrierIndex == previousBarrierIndex)
            {
                barrierIndex++;
            }
            previousBarrierIndex = barrierIndex;
            if (barrierIndex == 1) {
                CreateRightHeightBarrier(i);
            }
            else if (barrierIndex == 2) {
                CreateLeftHeightBarrier(i);
            }
            else if (barrierIndex == 3)
            {
                CreateSmallFullBarrier(i);
            }
            else if (barrierIndex == 4 && GameManager.instance.Settings.Difficulty == Difficulties.Hard)
            {
                CreateSnowArcBarrier(i);
            }
			else if (barrierIndex == 5)
            {
                CreateSnowSphereBarrier(i);
            }
        }
    }

    private void CreateRightHeightBarrier(float z) {
        // The two tall barriers share one prefab, at x 1.3 (right) and x 0.2 (left).
        Instantiate(BarriersPrefabs[0], new Vector3(1.3f, 0.0f, z), BarriersPrefabs[0].transform.rotation);
    }

    private void CreateLeftHeightBarrier(float z) {
        Instantiate(BarriersPrefabs[0], new Vector3(0.2f, 0.0f, z), BarriersPrefabs[0].transform.rotation);
    }

    // Создание малого фиксированного барьера.
    private void CreateSmallFullBarrier(float z)
    {
        Instantiate(BarriersPrefabs[1], new Vector3(0f, 0.0f, z), BarriersPrefabs[1].transform.rotation);
    }

    // Создание арки снежной.
    private void CreateSnowArcBarrier(float z)
    {
        // Arc and sphere ignore their prefabs' rotation and sit on the centre line.
        Instantiate(BarriersPrefabs[2], new Vector3(0f, 0f, z), Quaternion.identity);
    }

	// Создание снежного шара.
    private void CreateSnowSphereBarrier(float z)
    {
        Instantiate(BarriersPrefabs[3], new Vector3(0f, 0f, z), Quaternion.identity);
    }
}
