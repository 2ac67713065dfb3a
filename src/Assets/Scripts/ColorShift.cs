/*
 * Fades a UI Image toward a random opaque colour, re-picking the target every seven seconds and
 * snapping to it when each span ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorShift : MonoBehaviour
{
    private Image image;
    private float timeLeft;
    private Color targetColor;
    public Color currentColor;

    void Start()
    {
        image = gameObject.GetComponent<Image>();
        image.color = Color.magenta;
    }

    void Update()
    {
        currentColor = image.color;
        if(image.color == Color.white)
        {
            image.color -= Color.white;
        }
        if (timeLeft > Time.deltaTime)
        {
            // Lerping by deltaTime/timeLeft closes that fraction of the remaining gap each frame,
            // so the colour lands on targetColor just as timeLeft runs out.
            image.color = Color.Lerp(image.color, targetColor, Time.deltaTime / timeLeft);
            timeLeft -= Time.deltaTime;
        }
        else
        {
            image.color = targetColor;
            targetColor = new Color(Random.value, Random.value, Random.value, 1.0f);
            timeLeft = 7.0f;
        }
    }
}
