namespace UnityGameApp
{
    /// <summary>
    /// Receives the direction of a swipe from SimpleDirectionGestureController.
    /// </summary>
    public interface IDirectionListener
    {
        void onLeft();

        void onRight();

        void onUp();

        void onDown();
    }
}
