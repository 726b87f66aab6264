// Stand-in of NGUI's layout scripts UIGrid, UITable and UICenterOnChild: they set their active children's local positions.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;

    // Places the active children cell by cell in their order; a new line starts after maxPerLine (0: one line).
    public void Reposition()
    {
        int i = 0;
        foreach (Transform t in transform)
        {
            if (!t.gameObject.activeSelf) continue;
            int line = maxPerLine > 0 ? i / maxPerLine : 0, pos = maxPerLine > 0 ? i % maxPerLine : i;
            float z = t.localPosition.z;
            t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * pos, -cellHeight * line, z) : new Vector3(cellWidth * line, -cellHeight * pos, z);
            i++;
        }
    }
}

public class UITable : MonoBehaviour
{
    public int columns;
    public Vector2 padding;

    // Cells sized by each child's widget; a row is as high and a column as wide as its largest cell (columns 0: one row).
    public void Reposition()
    {
        var items = new List<Transform>();
        foreach (Transform t in transform) if (t.gameObject.activeSelf) items.Add(t);
        int cols = columns > 0 ? columns : Math.Max(items.Count, 1), rows = (items.Count + cols - 1) / cols;
        float[] w = new float[cols], h = new float[Math.Max(rows, 1)];
        for (int i = 0; i < items.Count; i++)
        {
            UIWidget wd = items[i].GetComponentInChildren<UIWidget>();
            if (wd == null) continue;
            w[i % cols] = Math.Max(w[i % cols], wd.width * items[i].localScale.x);
            h[i / cols] = Math.Max(h[i / cols], wd.height * items[i].localScale.y);
        }
        for (int i = 0; i < items.Count; i++)
        {
            float x = padding.x, y = padding.y;
            for (int c = 0; c < i % cols; c++) x += w[c] + 2f * padding.x;
            for (int r = 0; r < i / cols; r++) y += h[r] + 2f * padding.y;
            items[i].localPosition = new Vector3(x, -y, items[i].localPosition.z);
        }
    }
}

public class UICenterOnChild : MonoBehaviour
{
    public GameObject centeredObject { get; private set; }

    // The game's own addition, invoked by name (PetPanel): centers on the first active child by moving this object.
    void DefaultPet()
    {
        foreach (Transform t in transform)
        {
            if (!t.gameObject.activeSelf) continue;
            centeredObject = t.gameObject;
            Vector3 p = t.localPosition;
            transform.localPosition = new Vector3(-p.x, -p.y, transform.localPosition.z);
            return;
        }
    }
}
