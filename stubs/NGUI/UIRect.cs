// Stand-in for NGUI: the widget classes the game sets (UIRect, UIWidget, UILabel, UI2DSprite, UIPanel).
// They hold plain values; nothing is drawn. The host shows the screen through UILabel.onTextChanged.
using System;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public class AnchorPoint
    {
        public float relative;
        public float absolute;

        public AnchorPoint(float relative) { this.relative = relative; }

        public void Set(float relative, float absolute)
        {
            this.relative = relative;
            this.absolute = absolute;
        }
    }

    public AnchorPoint leftAnchor = new AnchorPoint(0f);
    public AnchorPoint rightAnchor = new AnchorPoint(1f);
    public AnchorPoint bottomAnchor = new AnchorPoint(0f);
    public AnchorPoint topAnchor = new AnchorPoint(1f);

    public abstract float alpha { get; set; }

    // With no screen rect here, only sides anchored to the same relative point give a size:
    // their absolute offsets differ by the width (height).
    public virtual void UpdateAnchors() { }
}

public class UIWidget : UIRect
{
    public Color color = Color.white;
    public int width = 100;
    public int height = 100;

    public override float alpha
    {
        get { return color.a; }
        set { color = new Color(color.r, color.g, color.b, value); }
    }

    public override void UpdateAnchors()
    {
        if (leftAnchor.relative == rightAnchor.relative) width = Mathf.RoundToInt(rightAnchor.absolute - leftAnchor.absolute);
        if (bottomAnchor.relative == topAnchor.relative) height = Mathf.RoundToInt(topAnchor.absolute - bottomAnchor.absolute);
    }
}

public class UILabel : UIWidget
{
    // Stand-in only: raised when a label's text changes (the host prints it as the screen).
    public static event Action<UILabel> onTextChanged;

    [SerializeField] string mText = "";

    public string text
    {
        get { return mText; }
        set
        {
            if (value == mText) return;
            mText = value;
            if (onTextChanged != null) onTextChanged(this);
        }
    }
}

public class UI2DSprite : UIWidget
{
    public Sprite nextSprite;
}

public class UIPanel : UIRect
{
    float mAlpha = 1f;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }
}
