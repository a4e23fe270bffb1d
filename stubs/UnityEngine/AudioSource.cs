// Stand-in for the Unity engine: a sound player; no sound is made.
namespace UnityEngine;

public class AudioSource : Component
{
    public float volume = 1;
    public AudioClip clip;
    public bool enabled = true;
}
