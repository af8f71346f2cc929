// Stand-in for NGUI: UIGrid, which lays its children out in rows of cells.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    // Cells per row; 0 = one row.
    public int maxPerLine = 0;
    public bool hideInactive = false;
    // Lay out on the next Update.
    public bool repositionNow = false;

    void Start()
    {
        Reposition();
    }

    void Update()
    {
        if (repositionNow) Reposition();
    }

    // The children in order; inactive ones left out when hideInactive is set.
    public List<Transform> GetChildList()
    {
        List<Transform> list = new List<Transform>();
        Transform t = transform;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (!hideInactive || child.gameObject.activeSelf) list.Add(child);
        }
        return list;
    }

    // Each child at its cell: left to right, then down a row after maxPerLine.
    public void Reposition()
    {
        repositionNow = false;
        List<Transform> list = GetChildList();
        for (int i = 0; i < list.Count; i++)
        {
            int x = maxPerLine > 0 ? i % maxPerLine : i;
            int y = maxPerLine > 0 ? i / maxPerLine : 0;
            float z = list[i].localPosition.z;
            list[i].localPosition = new Vector3(cellWidth * x, 0f - cellHeight * y, z);
        }
    }

    // Takes the child out of the grid (it leaves the parent) and closes the gap.
    public bool RemoveChild(Transform t)
    {
        if (t == null || t.parent != transform) return false;
        t.SetParent(null, false);
        Reposition();
        return true;
    }
}
