/*
 * Fills a forest level's landscape: two rows of randomly sized trees along the track, then
 * barriers every 7.5 units with no kind picked twice in a row. Each barrier kind uses a fixed
 * index into BarriersPrefabs, from 0 to 4, so the inspector list must hold them in that order.
 */
using Assets.Scripts.Common;
using UnityEngine;
using UnityGameApp;

public class ForestLevelCreator : Assets.Scripts.World.BaseWorldCreator
{    
    protected override void CreateLandscape() {
        CreadTrees();
        CreateBorders();
    }

    private void CreadTrees()
    {
        float rStep = -7;
        float rStepEnd = -2;
        float lStep = 2;
        float lStepEnd = 7;

        // One pair of trees every 2 units: the left one at x in [-7, -2] and the right at [2, 7],
        // each z jittered by up to 0.5.
        for (int i = 2; i < maxZ; i+=2)
        {
            CreateTree(new Vector3(UnityEngine.Random.Range(rStep, rStepEnd), 0f, UnityEngine.Random.Range(i - 0.5f, i + 0.5f)));
            CreateTree(new Vector3(UnityEngine.Random.Range(lStep, lStepEnd), 0f, UnityEngine.Random.Range(i - 0.5f, i + 0.5f)));
        }
    }

    private void CreateTree(Vector3 position) {
        // The int upper bound is exclusive, so Count lets every LandPrefabs entry be chosen.
        int prefabIndex = UnityEngine.Random.Range(0, LandPrefabs.Count);
        // Each tree gets a uniform random scale of 0.3 to 0.5.
        float scaleTree = UnityEngine.Random.Range(0.3f, 0.5f);
        var tree = Instantiate(LandPrefabs[prefabIndex], position, Quaternion.identity);
        tree.transform.localScale = new Vector3(scaleTree, scaleTree, scaleTree); 
        tree.AddComponent<RoadBlockController>();
    }

    private void CreateBorders()
    {
        int previousBarrierIndex = 0;
        for (float i = 10; i < maxZ; i += 7.5f)
        {
            // Range(1, 7) gives 1 to 6. Bumping a repeat can make 7, so the right tall barrier
            // appears only after a repeated 6. Index 4 places the broken tree only on Hard and
            // leaves that slot empty on other difficulties.
            int barrierIndex = UnityEngine.Random.Range(1, 7);
            //для исключения одинаковых последовательностей.
            if (previousBarrierIndex != 0 && barrierIndex == previousBarrierIndex)
            {
                barrierIndex++;
            }
            previousBarrierIndex = barrierIndex;
            if (barrierIndex == 1) {
                CreateRightSmallBarrier(i);
            }
            else if (barrierIndex == 2)
            {
                CreateLeftSmallBarrier(i);
            }
            else if (barrierIndex == 3)
            {
                CreateSmallFullBarrier(i);
            }
            else if (barrierIndex == 4 && GameManager.instance.Settings.Difficulty == Difficulties.Hard)
            {
                CreateBrokenTreeBarrier(i);
            }
			else if (barrierIndex == 5)
            {
                CreateLeftRigthMoveBarrier(i);
            }
			else if (barrierIndex == 6)
            {
                CreateLeftHightBarrier(i);
            }
			else if (barrierIndex == 7)
            {
                CreateRightHightBarrier(i);
            }
        }
    }

    private void CreateLeftHightBarrier(float z) {
        // The tall barrier sits at x 0 in this variant and at x 1 in the right one.
        Instantiate(BarriersPrefabs[3], new Vector3(0f, 0.0f, z), BarriersPrefabs[3].transform.rotation);
    }

    private void CreateRightHightBarrier(float z) {
            Instantiate(BarriersPrefabs[3], new Vector3(1f, 0.0f, z), BarriersPrefabs[3].transform.rotation);
    }
	
	private void CreateLeftSmallBarrier(float z)
    {
        // The small barrier is offset half a unit to either side of the track centre.
        Instantiate(BarriersPrefabs[1], new Vector3(-0.5f, 0.0f, z), BarriersPrefabs[1].transform.rotation);
    }
	
	private void CreateRightSmallBarrier(float z)
    {
        Instantiate(BarriersPrefabs[1], new Vector3(0.5f, 0.0f, z), BarriersPrefabs[1].transform.rotation);
    }

    // Создание малого фиксированного барьера.
    private void CreateSmallFullBarrier(float z)
    {
        Instantiate(BarriersPrefabs[0], new Vector3(0f, 0.0f, z), BarriersPrefabs[0].transform.rotation);
    }

    // Создание сложного барьера из дерева.
    private void CreateBrokenTreeBarrier(float z)
    {
        Instantiate(BarriersPrefabs[2], new Vector3(0.2f, 0.02f, z), BarriersPrefabs[2].transform.rotation);
    }

	// Создание двигающегося барьера по бокам.
    private void CreateLeftRigthMoveBarrier(float z)
    {
        var leftRigthMoveBarrier = Instantiate(BarriersPrefabs[4], new Vector3(0f, 0.2f, z), Quaternion.identity);
        // The copy keeps the prefab's scale explicitly, while its rotation is set to identity.
        leftRigthMoveBarrier.transform.localScale = BarriersPrefabs[4].transform.localScale;
    }
}
