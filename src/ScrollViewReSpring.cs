using UnityEngine;

/// <summary>
/// When the content is shorter than the view, drags may go past the edge, and the panel springs
/// back to its recorded position when the drag ends.
/// </summary>
public class ScrollViewReSpring : MonoBehaviour
{
    private bool _showSpring = false;

    /// <summary>
    /// 计算滑动Panel
    /// </summary>
    private Bounds _bound;
    private Vector2 _originalPos;
    private bool _setOnFinish = false;

    public bool IsSpring
    {
        get { return _showSpring; }
    }

    // Use this for initialization
    void Start()
    {


    }
    private void SetOnFinish(UIScrollView sv)
    {
        // Subscribes at most once per component, so repeated checks don't stack handlers. The
        // handler rereads _showSpring, so a later check that clears it turns the spring off.
        if (_setOnFinish)
        {
            return;
        }
        _setOnFinish = true;
        sv.onDragFinished += () =>
        {
            if (_showSpring)
            {
                PanelSpring(sv);
            }
        };
    }

    public void SetOriginalPos(UIScrollView sv)
    {
        _originalPos = sv.panel.transform.localPosition;
    }

    /// <summary>
    /// called when you want drag or spring,call onece when you contenct change
    /// </summary>
    /// <param name="sv"></param>
    /// <param name="gridParent"></param>
    public void CheckIfSpringPanel(UIScrollView sv, Transform gridParent)
    {
        if (sv == null)
        {
            return;
        }
        Vector3[] corners = sv.panel.worldCorners;
        Vector3 center = (corners[2] + corners[0]) * 0.5f;
        Transform pivot = sv.panel.cachedTransform;

        // How much can the scroll view move?
        Vector2 viewSize = sv.panel.GetViewSize();
        _bound = NGUIMath.CalculateRelativeWidgetBounds(gridParent, gridParent);
        // Content extent along the scroll axis only. For example, vertical content 300 high in a
        // 400-high view enables the spring.
        var contentSize = sv.movement == UIScrollView.Movement.Vertical ? _bound.max.y - _bound.min.y : _bound.max.x - _bound.min.x;
        if (sv.movement == UIScrollView.Movement.Vertical)
        {
            if (contentSize < viewSize.y) //size+pading in frist screen
            {
                _showSpring = true;
            }
            else
            {
                _showSpring = false;
            }
        }
        else
        {
            if (contentSize < viewSize.x) //size+pading in frist screen
            {
                _showSpring = true;
            }
            else
            {
                _showSpring = false;
            }
        }

        if (_showSpring)
        {
            //when panel can't spring,can't revisit property of restrictWithinPanel
            sv.restrictWithinPanel = false;
            // Records the panel position as the spring target, so this should run while the panel
            // is at rest.
            SetOriginalPos(sv);
            SetOnFinish(sv);
        }
    }

    private void PanelSpring(UIScrollView sv)
    {
        // 8 is the spring strength passed to SpringPanel.
        SpringPanel.Begin(sv.panel.cachedGameObject, _originalPos, 8f);
    }
}
