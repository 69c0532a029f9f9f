// Stand-in for Unity's Collider2D: the 2D collider handed to OnTriggerEnter2D.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
    }
}
