// Stand-in for the Unity engine: a point or direction in the plane.
namespace UnityEngine;

public struct Vector2
{
    public float x;
    public float y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public static implicit operator Vector2(Vector3 v)
    {
        return new Vector2(v.x, v.y);
    }

    public static implicit operator Vector3(Vector2 v)
    {
        return new Vector3(v.x, v.y, 0);
    }

    public static float Distance(Vector2 a, Vector2 b)
    {
        return Vector3.Distance(a, b);
    }

    /// <summary>
    /// Equal points with a negative delta give NaN here; Unity returns target.
    /// </summary>
    public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
    {
        float distance = Distance(current, target);
        if (distance <= maxDistanceDelta)
        {
            return target;
        }
        return current + ((Vector3)target - current) * (maxDistanceDelta / distance);
    }
}
