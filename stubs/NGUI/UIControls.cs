// Stand-in for NGUI: the controls the game reads and sets (UIButton, UISlider, UIInput, UIScrollView, UICamera).
using UnityEngine;

public class UIButton : MonoBehaviour
{
    // A disabled button takes no click (see UIEventListener.Click).
    public bool isEnabled = true;
}

public class UISlider : MonoBehaviour
{
    float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set { mValue = Mathf.Clamp01(value); }
    }
}

public class UIInput : MonoBehaviour
{
    // What the player typed (the host sets it).
    public string value = "";
}

public class UIScrollView : MonoBehaviour
{
    Vector3 startPos;

    void Awake()
    {
        startPos = transform.localPosition;
    }

    // Scrolls back to the start: the content is where it was when the view woke.
    public void ResetPosition()
    {
        transform.localPosition = startPos;
    }
}

public class UICamera : MonoBehaviour
{
    // The UI object under the touch, if any (the host sets it; none by default).
    public static GameObject hoveredObject;

    public static bool isOverUI
    {
        get { return hoveredObject != null; }
    }
}
