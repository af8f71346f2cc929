/*
 * Estimates frame rate from frames counted between real-time samples at least
 * m_UpdateShowDeltaTime apart, and draws it rounded up at the top of the screen, starting from the
 * horizontal middle.
 */
using UnityEngine;

public class showFps : MonoBehaviour
{
    private float m_LastUpdateShowTime;
    private float m_UpdateShowDeltaTime = 0.01f;

    private int m_FrameUpdate;
    private float m_FPS;

    void Awake()
    {
        
    }

    // Use this for initialization
    void Start()
    {
        m_LastUpdateShowTime = Time.realtimeSinceStartup;
    }

    // Update is called once per frame
    void Update()
    {
        m_FrameUpdate++;

        if (Time.realtimeSinceStartup - m_LastUpdateShowTime >= m_UpdateShowDeltaTime)
        {
            // Example: 3 frames over 0.02 real seconds gives 150 FPS; realtimeSinceStartup ignores
            // Time.timeScale.
            m_FPS = m_FrameUpdate / (Time.realtimeSinceStartup - m_LastUpdateShowTime);
            m_FrameUpdate = 0;
            m_LastUpdateShowTime = Time.realtimeSinceStartup;
        }

    }

    void OnGUI()
    {
        GUIStyle bb = new GUIStyle();
        bb.fontSize = 20;
        bb.normal.textColor = Color.white;
        GUI.Label(new Rect(Screen.width / 2, 0, 100, 200), "FPS: " + Mathf.CeilToInt(m_FPS), bb);

    }
}
