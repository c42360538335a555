using UnityEngine;
using UnityEngine.UI;

public class colorPicker : MonoBehaviour
{
    //the colour the player picked
    public Color currColor;

    //every swatch button of the picker calls this with its own image
    public void pickColor(Image swatch)
    {
        currColor = swatch.color;
    }
}
