// Stand-in for NGUI: a scroll view over the UIPanel beside it; Press(false), as the UI camera sends it, ends a drag.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
    }

    public delegate void OnDragNotification();

    public Movement movement;
    public bool restrictWithinPanel = true;
    public OnDragNotification onDragFinished;

    public UIPanel panel
    {
        get { return GetComponent<UIPanel>(); }
    }

    public void Press(bool pressed)
    {
        if (!pressed && onDragFinished != null)
        {
            onDragFinished();
        }
    }
}
