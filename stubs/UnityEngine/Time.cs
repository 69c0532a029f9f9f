// Stand-in for Unity's Time: the host's frame step, scaled by timeScale.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1f;

        public static float deltaTime
        {
            get { return Engine.StepTime * timeScale; }
        }

        /// <summary>
        /// Scaled seconds since the engine stand-in started or was reset.
        /// </summary>
        public static float time { get; internal set; }
    }
}
