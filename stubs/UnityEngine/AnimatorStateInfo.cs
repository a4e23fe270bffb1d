// Stand-in for the Unity engine: what an Animator is playing.
namespace UnityEngine;

public struct AnimatorStateInfo
{
    public float normalizedTime;
    private string name;

    public AnimatorStateInfo(string name, float normalizedTime)
    {
        this.name = name;
        this.normalizedTime = normalizedTime;
    }

    public bool IsName(string name)
    {
        return this.name == name;
    }
}
