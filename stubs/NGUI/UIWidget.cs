// Stand-in for NGUI: a widget of a given size.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int width;
    public int height;
}
