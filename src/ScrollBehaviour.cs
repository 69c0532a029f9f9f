/*
 * Scrolls a texture by adding uvAnimationRate times frame time to an offset each LateUpdate; for
 * example, rate (1,0) gives (0.5,0) after half a second.
 */
using UnityEngine;

public class ScrollBehaviour : MonoBehaviour {
    public int materialIndex = 0;
    public Vector2 uvAnimationRate = new Vector2(1,0);
    public string textureName = "_MainTex";


    Vector2 uvOffset = Vector2.zero;
    void LateUpdate() {
        uvOffset += (uvAnimationRate * Time.deltaTime);
        // The offset keeps growing while the renderer is disabled, so the texture is at its
        // time-based position when the renderer is shown again.
        if (GetComponent<Renderer>().enabled) {
            GetComponent<Renderer>().materials[materialIndex].SetTextureOffset(textureName, uvOffset);
        }
    }
}
