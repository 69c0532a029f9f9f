/*
 * Fills a desert level's landscape: rows of cactuses on both sides of the track, then a barrier
 * every 7.5 units along it, both bounded by maxZ from the base class.
 */
using Assets.Scripts.Common;
using UnityEngine;
using UnityGameApp;

public class DesertLevelCreator : Assets.Scripts.World.BaseWorldCreator
{
    protected override void CreateLandscape() {
        CreateCactuses();
        CreateBorders();
    }

    private void CreateCactuses() {
        float step = 2;
        float xmax = 5;

        // A row every 1.5 units from z 2; each row puts one cactus at x in [-5, -2] and one at [2,
        // 5], each z jittered by up to 0.5.
        for (float i = step; i < maxZ; i += 1.5f) {
            CreateCactus(new Vector3(UnityEngine.Random.Range(step, xmax) * -1f, 0f, UnityEngine.Random.Range(i - 0.5f, i + 0.5f)));
            CreateCactus(new Vector3(UnityEngine.Random.Range(step, xmax), 0f, UnityEngine.Random.Range(i - 0.5f, i + 0.5f)));
        }
    }

    private void CreateCactus(Vector3 position) {
        // The int upper bound is exclusive, so Count lets every LandPrefabs entry be chosen.
        int prefabIndex = UnityEngine.Random.Range(0, LandPrefabs.Count);
        float scale = 1f;
        var cactus = Instantiate(LandPrefabs[prefabIndex], position, Quaternion.identity);
        cactus.transform.localScale = new Vector3(scale, scale, scale);
        cactus.AddComponent<RoadBlockController>();
    }

    private void CreateBorders() {
        int lastBarrierIndex = 0;
        for (float i = 10; i < maxZ; i += 7.5f) {
            // Range(1, 4) gives 1 to 3, and a repeat of the previous value is bumped by one. So 4
            // only arises from a repeated 3; it places an arc on Hard and leaves that slot empty
            // otherwise. With maxZ 100 there are 12 slots, z 10 to 92.5.
            int rndBarrierIndex = Random.Range(1, 4);
            //для исключения одинаковых последовательностей.
            if (lastBarrierIndex != 0 && rndBarrierIndex == lastBarrierIndex) {
                rndBarrierIndex++;
            }
            lastBarrierIndex = rndBarrierIndex;
            if (rndBarrierIndex == 1) {
                CreateRightHeightBarrier(i);
            }
            else if (rndBarrierIndex == 2) {
                CreateLeftHeightBarrier(i);
            }
            else if (rndBarrierIndex == 3)
            {
                CreateSmallFullBarrier(i);
            }
            else if (rndBarrierIndex == 4 && GameManager.instance.Settings.Difficulty == Difficulties.Hard)
            {
                CreateArcBarrier(i);
            }
        }
    }

    private void CreateRightHeightBarrier(float z) {
        // Right and left variants share the tall barrier prefab and differ only in x: 0 here, -1
        // on the left.
        Instantiate(BarriersPrefabs[0], new Vector3(0, 0.0f, z), BarriersPrefabs[0].transform.rotation);
    }

    private void CreateLeftHeightBarrier(float z) {
        Instantiate(BarriersPrefabs[0], new Vector3(-1f, 0.0f, z), BarriersPrefabs[0].transform.rotation);
    }

    // Создание малого фиксированного барьера.
    private void CreateSmallFullBarrier(float z)
    {
        Instantiate(BarriersPrefabs[1], new Vector3(0, 0.0f, z), BarriersPrefabs[1].transform.rotation);
    }

    private void CreateArcBarrier(float z)
    {
        // The arc ignores the prefab's own rotation and is raised 0.88 above the ground.
        Instantiate(BarriersPrefabs[2], new Vector3(-0.32f, 0.88f, z), Quaternion.identity);
    }
}
