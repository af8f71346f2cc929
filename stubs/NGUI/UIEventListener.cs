// Stand-in for NGUI: UIEventListener, the per-object click delegate the game wires its buttons with.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    // The listener of go, added if it has none.
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }

    // Stand-in only: a touch on go as NGUI delivers it. An object that is not active in the hierarchy, or whose
    // UIButton is disabled, takes no click. Otherwise onClick runs (if set) and "OnClick" goes to the object's
    // behaviours. Returns whether the click was delivered.
    public static bool Click(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return false;
        UIButton button;
        if (go.TryGetComponent(out button) && !button.isEnabled) return false;
        UIEventListener listener;
        if (go.TryGetComponent(out listener) && listener.onClick != null) listener.onClick(go);
        if (go != null) go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        return true;
    }
}
