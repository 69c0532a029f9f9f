// Stand-in for the HTSpriteSheet effect: a sprite-sheet animation, which can play once.
using UnityEngine;

public class HTSpriteSheet : MonoBehaviour
{
    public bool isOneShot;
}
