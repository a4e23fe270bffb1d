// Stand-in for the Unity engine: position, scale and place in the hierarchy (scale is not applied to children).
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
    public Vector3 localPosition;
    public Vector3 localScale = new Vector3(1, 1, 1);
    internal List<Transform> children = new List<Transform>();
    private Transform parentTransform;

    public Transform parent
    {
        get { return parentTransform; }
        set
        {
            if (parentTransform is not null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = value;
            if (value is not null)
            {
                value.children.Add(this);
            }
        }
    }

    public Vector3 position
    {
        get { return parent == null ? localPosition : parent.position + localPosition; }
        set { localPosition = parent == null ? value : value - parent.position; }
    }
}
