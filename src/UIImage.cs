/*
 * Sets the Image sprite from a 1-based number: 1 picks sprites[0]; numbers above the array length
 * are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIImage : MonoBehaviour
{
    [SerializeField] private Sprite[] sprites;

    public void ChangeImage(int imageNumber)
    {
        if (imageNumber <= sprites.Length)
        {
            GetComponent<Image>().sprite = sprites[imageNumber - 1];
        }
    }
}
