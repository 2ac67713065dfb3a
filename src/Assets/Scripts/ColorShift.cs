using UnityEngine;
using UnityEngine.UI;

public class ColorShift : MonoBehaviour
{
    private Image renderer;
    private float timeLeft;
    private Color targetColor;
    public Color currentColor;

    void Start()
    {
        renderer = gameObject.GetComponent<Image>();
        renderer.color = Color.magenta;
    }

    void Update()
    {
        currentColor = renderer.color;
        if(renderer.color == Color.white)
        {
            renderer.color -= Color.white;
        }
        if (timeLeft > Time.deltaTime)
        {
            renderer.color = Color.Lerp(renderer.color, targetColor, Time.deltaTime / timeLeft);
            timeLeft -= Time.deltaTime;
        }
        else
        {
            renderer.color = targetColor;
            targetColor = new Color(Random.value, Random.value, Random.value, 1.0f);
            timeLeft = 7.0f;
        }
    }
}
