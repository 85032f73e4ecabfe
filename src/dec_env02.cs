using UnityEngine;

/// <summary>
/// Rocks this object endlessly between z 15 and -15 degrees. Each one-second tween names the other
/// method as its oncomplete callback, forming a ping-pong loop.
/// </summary>
public class dec_env02 : MonoBehaviour
{
    void Start()
    {
        // The first tween goes to +15, and RotateToRight then swings it to -15.
        iTween.RotateTo(gameObject, iTween.Hash("z", 15f, "time", 1f, "easetype", "easeInOutCubic", "oncomplete", "RotateToRight"));
    }

    void RotateToRight()
    {
        iTween.RotateTo(gameObject, iTween.Hash("z", -15f, "easetype", "easeInOutCubic", "time", 1f, "oncomplete", "RotateToLeft"));
    }

    void RotateToLeft()
    {
        iTween.RotateTo(gameObject, iTween.Hash("z", 15f, "easetype", "easeInOutCubic", "time", 1f, "oncomplete", "RotateToRight"));
    }
}
