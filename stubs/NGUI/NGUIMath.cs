// Stand-in for NGUI: the box around the widgets under a transform.
using System;
using UnityEngine;

public class NGUIMath
{
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        UIWidget[] widgets = content.GetComponentsInChildren<UIWidget>();
        if (widgets.Length == 0)
        {
            return new Bounds();
        }
        Bounds bounds = new Bounds { min = new Vector3(float.MaxValue, float.MaxValue, 0), max = new Vector3(float.MinValue, float.MinValue, 0) };
        foreach (UIWidget widget in widgets)
        {
            // Unlike NGUI, widgets count as centred on their positions; pivot, rotation and scale
            // are ignored.
            Vector3 p = widget.transform.position - relativeTo.position;
            bounds.min = new Vector3(Math.Min(bounds.min.x, p.x - widget.width / 2f), Math.Min(bounds.min.y, p.y - widget.height / 2f), 0);
            bounds.max = new Vector3(Math.Max(bounds.max.x, p.x + widget.width / 2f), Math.Max(bounds.max.y, p.y + widget.height / 2f), 0);
        }
        return bounds;
    }
}
