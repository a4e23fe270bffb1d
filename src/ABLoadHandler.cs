/*
 * Callback that receives a loaded asset bundle and the file-name part of its path.
 */
using UnityEngine;

public interface ABLoadHandler
{
    void LoadFinish(AssetBundle ab, string name);
}
