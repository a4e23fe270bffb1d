// Stand-in for the Unity engine: an animation player staying in its one state, each pass of which lasts a second.
namespace UnityEngine;

public class Animator : Component
{
    public string state;
    private float startTime = Time.time;

    public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
    {
        return new AnimatorStateInfo(state, Time.time - startTime);
    }

    public void SetInteger(string name, int value)
    {
    }
}
