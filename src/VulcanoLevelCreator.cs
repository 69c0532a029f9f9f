/*
 * Fills a volcano level's landscape: barriers are placed first, then rows of randomly scaled
 * stones on both sides. Each barrier kind uses a fixed index into BarriersPrefabs, from 0 to 5,
 * and several kinds use identity rotation instead of the prefab's.
 */
using Assets.Scripts.Common;
using UnityEngine;
using UnityGameApp;

public class VulcanoLevelCreator : Assets.Scripts.World.BaseWorldCreator
{
    protected override void CreateLandscape() {
        CreateBorders();
        CreadStones();
    }

    private void CreadStones() {
        float step = 2;
        float xmax = 6;

        // A stone pair every 1.5 units from z 2, left at x in [-6, -2] and right at [2, 6], each z
        // jittered by up to 0.5.
        for (float i = step; i < maxZ; i += 1.5f) {
            CreateStone(new Vector3(UnityEngine.Random.Range(step, xmax) * -1f, 0f, UnityEngine.Random.Range(i - 0.5f, i + 0.5f)));
            CreateStone(new Vector3(UnityEngine.Random.Range(step, xmax), 0f, UnityEngine.Random.Range(i - 0.5f, i + 0.5f)));
        }
    }

    private void CreateStone(Vector3 position) {
        // The int upper bound is exclusive, so Count lets every LandPrefabs entry be chosen.
        int prefabIndex = UnityEngine.Random.Range(0, LandPrefabs.Count);
        // Stones get a uniform random scale of 0.5 to 1.
        float scale = UnityEngine.Random.Range(0.5f, 1f);
        var stone = Instantiate(LandPrefabs[prefabIndex], position, Quaternion.identity);
        stone.transform.localScale = new Vector3(scale, scale, scale);
        stone.AddComponent<RoadBlockController>();
    }

    private void CreateBorders() {
        int previousBarrierIndex = 0;
        for (float i = 10; i < maxZ; i += 7.5f) {
            // Range(1, 7) gives 1 to 6, and a repeated pick is bumped by one, so the sideways rock
            // (7) appears only after a repeated 6. Index 4 places the high barrier only on Hard
            // and leaves that slot empty otherwise. With maxZ 100 the slots run from z 10 to 92.5
            // in steps of 7.5.
            int barrierIndex = Random.Range(1, 7);
            //для исключения одинаковых последовательностей.
            if (previousBarrierIndex != 0 && barrierIndex == previousBarrierIndex) {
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
                CreateHightFullBarrier(i);
            }
            else if (barrierIndex == 5) {
                CreateSmallFullBarrier2(i);
            }
            else if (barrierIndex == 6) {
                CreateUpDownMoveRockBarrier(i);
            }
            else if (barrierIndex == 7) {
                CreateLeftRigthMoveRockBarrier(i);
            }
        }
    }

    private void CreateRightHeightBarrier(float z) {
            // Right and left variants share the tall prefab, at x 0 and x -1.
            Instantiate(BarriersPrefabs[0], new Vector3(0f, 0.0f, z), BarriersPrefabs[0].transform.rotation);
    }

    private void CreateLeftHeightBarrier(float z) {
            Instantiate(BarriersPrefabs[0], new Vector3(-1f, 0.0f, z), BarriersPrefabs[0].transform.rotation);
    }

    // Создание малого фиксированного барьера.
    private void CreateSmallFullBarrier(float z)
    {
        Instantiate(BarriersPrefabs[1], new Vector3(0f, 0.0f, z), Quaternion.identity);
    }

    // Создание высокого фиксированного барьера.
    private void CreateHightFullBarrier(float z) {
        Instantiate(BarriersPrefabs[2], new Vector3(0f, 0.0f, z), Quaternion.identity);
    }

    // Создание маленького барьера на земле.
    private void CreateSmallFullBarrier2(float z) {
        Instantiate(BarriersPrefabs[3], new Vector3(0f, 0.03f, z), Quaternion.identity);
    }

    // Создание двигающегося вверх-вниз барьера.
    private void CreateUpDownMoveRockBarrier(float z) {
        // Starts 0.6 below ground level.
        Instantiate(BarriersPrefabs[4], new Vector3(0f, -0.6f, z), Quaternion.identity);
    }

    // Создание двигаюшегося влево-вправо барьера.
    private void CreateLeftRigthMoveRockBarrier(float z) {
        // Starts 0.6 to the left of the centre line.
        Instantiate(BarriersPrefabs[5], new Vector3(-0.6f, 0.0f, z), Quaternion.identity);
    }
}
