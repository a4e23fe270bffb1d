/*
 * Shows a named texture on a UITexture by asking TextureUtils for "<name>.png" and applying the
 * result in its DownFinish callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextureObj : MonoBehaviour, TextureDownEvent
{
    public UITexture tex;
    /// <summary>
    /// This field hides the inherited Object.name, so name here is the texture name, not the
    /// GameObject's.
    /// </summary>
    public string name;

    private void Start()
    {
        if (tex == null)
        {
            tex = GetComponent<UITexture>();
        }

        // With no name set, the texture already on the widget supplies it.
        if (tex != null && string.IsNullOrEmpty(name) && tex.mainTexture != null)
        {
            name = tex.mainTexture.name;
        }
        setTexture();
    }
    /// <summary>
    /// 设置图片的名称
    /// </summary>
    /// <param name="name"></param>
    public void setTextrueName(string name)
    {
        // The texture is requested again only when the name actually changes.
        if (this.name == null || !this.name.Equals(name))
        {
            this.name = name;
            setTexture();
        }
    }

    public void setTexture()
    {
        if (!string.IsNullOrEmpty(name))
        {
            string tname = name + ".png";
            TextureUtils.setTextureByUrl(this, null, tname, 2);
        }
    }

    public void DownFinish(Texture tex, string imgname)
    {
        // Callbacks carry the name with ".png"; a callback for a name that has since changed is
        // ignored.
        int index = imgname.IndexOf(".png");
        string tname = imgname.Substring(0, index);

        if (tname.Equals(name) && tex != null && this.tex != null)
        {
            this.tex.mainTexture = tex;
        }
    }
}
