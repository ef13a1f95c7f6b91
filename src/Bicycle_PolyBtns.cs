using UnityEngine;
using UnityEngine.UI;

public class Bicycle_PolyBtns : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Clicks on pixels with alpha below 0.1 pass through, so shaped buttons only respond on
        // their visible area; the sprite texture needs Read/Write enabled.
        GetComponent<Image>().alphaHitTestMinimumThreshold = 0.1f;
    }
}
