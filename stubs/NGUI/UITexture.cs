// Stand-in for NGUI: an image widget.
using UnityEngine;

public class UITexture : UIWidget
{
    public Texture mainTexture;
}
