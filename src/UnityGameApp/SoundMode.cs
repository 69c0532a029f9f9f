/*
 * Two states of the game's sound: on or off.
 */
namespace UnityGameApp
{
    public enum SoundMode
    {
        SoundOn,
        SoundOff
    }
}
