/*
 * Sets the canvas scale factor from the canvas height against a 480-unit reference, minus 0.15;
 * for example, a height of 960 gives 2.0 - 0.15 = 1.85.
 */
using UnityEngine;

[System.Serializable]
public class ScaleScreenCanvasController : MonoBehaviour
{
    public ScaleScreenCanvasController() { }

    public virtual void Start()
    {
        SetScale();
    }

    public virtual void SetScale()
    {
        float referenceH = 480;

        UnityEngine.UI.CanvasScaler canvasScaler = GetComponent<UnityEngine.UI.CanvasScaler>();
        RectTransform rectTransform = GetComponent<RectTransform>();

        float heightScale = rectTransform.rect.height / referenceH;

        canvasScaler.scaleFactor = heightScale - 0.15f;
    }
}
