/*
 * Tracks lives, level and points for the current run; Awake starts a run with 3 lives at level 1.
 * Losing the last life calls GameManager.GameOver, which calls Reset. Stars come from LevelPoints
 * measured against strict thresholds at 20%, 40% and 60% of CurrentLevelMaxPoint. For example,
 * with a maximum of 10, 5 points beats 2 and 4 but not 6, giving 2 stars.
 */
using UnityEngine;

namespace UnityGameApp
{
    public class GameScore : MonoBehaviour
    {
        private const int MAX_LIVE = 3;
        public int Level;
        public int LevelPoints;

        public int Points;

        public int Live;

        public int CurrentLevelMaxPoint;

        void Awake()
        {
            Live = MAX_LIVE;
            Level = 1;
        }

        public void IncreasePoints()
        {
            LevelPoints++;
            Points++;
        }

        public void IncreaseLevel()
        {
            // Must run before LevelPoints and Level change, so the stars belong to the level just
            // finished.
            UpdateLevelResult();
            LevelPoints = 0;
            Level++;
        }

        public void IncreaseLive()
        {
            // Lives are capped at MAX_LIVE.
            if (Live == MAX_LIVE) return;
            Live++;
        }

        public void DecreaseLive()
        {
            Live--;
            // Game over fires only when lives reach exactly 0.
            if (Live == 0)
            {
                GameManager.instance.GameOver();
            }
        }

       

        public void Reset()
        {
            Live = MAX_LIVE;
            LevelPoints = 0;
            Points = 0;
            Level = 1;
        }


        private void UpdateLevelResult()
        {
            int result = 0;

            // If CurrentLevelMaxPoint is 0, any single point passes all three thresholds and earns
            // 3 stars.
            if (LevelPoints > CurrentLevelMaxPoint * 0.2)
            {
                result++;
            }

            if (LevelPoints > CurrentLevelMaxPoint * 0.4)
            {
                result++;
            }

            if (LevelPoints > CurrentLevelMaxPoint * 0.6)
            {
                result++;
            }

            GameManager.instance.Settings.UpdateLevelResult(Level, result);
        }

        public int GetStarsCount()
        {
            int count = 0;

            if (LevelPoints > CurrentLevelMaxPoint * 0.2)
            {
                count++;
            }

            if (LevelPoints > CurrentLevelMaxPoint * 0.4)
            {
                count++;
            }

            if (LevelPoints > CurrentLevelMaxPoint * 0.6)
            {
                count++;
            }

            return count;
        }
    }
}
