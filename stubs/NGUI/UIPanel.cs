// Stand-in for NGUI: a clipping panel of a given size, centred on its position.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public float width;
    public float height;

    public Transform cachedTransform
    {
        get { return transform; }
    }

    public GameObject cachedGameObject
    {
        get { return gameObject; }
    }

    public Vector3[] worldCorners
    {
        get
        {
            Vector3 p = transform.position;
            float w = width / 2;
            float h = height / 2;
            // Unlike NGUI's worldCorners, clip offset, softness, rotation and scale are ignored.
            return new Vector3[] { new Vector3(p.x - w, p.y - h, p.z), new Vector3(p.x - w, p.y + h, p.z), new Vector3(p.x + w, p.y + h, p.z), new Vector3(p.x + w, p.y - h, p.z) };
        }
    }

    public Vector2 GetViewSize()
    {
        return new Vector2(width, height);
    }
}
