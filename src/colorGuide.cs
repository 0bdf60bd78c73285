/*
 * Gives both rims the same random colour.
 */
using UnityEngine;

public class colorGuide : MonoBehaviour
{
    public Color randomColor;

    public SpriteRenderer rim;
    public SpriteRenderer clueRim;

    public void setLight()
    {
        randomColor.r = Random.value;
        randomColor.g = Random.value;
        randomColor.b = Random.value;
        randomColor.a = 0.7f;
        // Multiplying a Color scales all four channels, so alpha becomes 0.7 × 1.5 = 1.05 and the
        // RGB channels can go above 1.
        randomColor = randomColor *1.5f;
        rim.color = randomColor;
        clueRim.color = randomColor;
    }
}
