/*
 * Two difficulty levels; in water levels, Hard enables one extra barrier kind.
 */
namespace Assets.Scripts.Common
{
    public enum Difficulties
    {
        Easy,
        Hard
    }
}
