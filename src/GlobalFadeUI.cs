/*
 * Chooses the sprite shown on a fade image, either at random or from the stored index.
 */
using UnityEngine;
using UnityEngine.UI;

public class GlobalFadeUI : MonoBehaviour
{
    public Sprite[] sprites;
    public Image targetSprite;
    public int index;

    public void SetFadeSprite(bool isRandom)
    {
        if (isRandom)
        {
            // The integer Range excludes its maximum, so index falls between 0 and Length minus 1
            // and is kept for later non-random calls.
            index = Random.Range(0, sprites.Length);
            targetSprite.sprite = sprites[index];
        }
        else
        {
            targetSprite.sprite = sprites[index];
        }

    }
}
