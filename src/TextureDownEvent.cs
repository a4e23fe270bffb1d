/*
 * Callback that receives a Texture together with a string name.
 */
using UnityEngine;

public interface TextureDownEvent
{
    void DownFinish(Texture tex, string imgname);
}
