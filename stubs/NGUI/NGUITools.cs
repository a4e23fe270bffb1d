// Stand-in for NGUI: playing a sound is printed.
using UnityEngine;

public class NGUITools
{
    public static void PlaySound(AudioClip clip)
    {
        Debug.Log("PlaySound " + (clip == null ? "" : clip.name));
    }
}
