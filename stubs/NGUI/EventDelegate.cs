// Stand-in for NGUI: a call of a method, by name, on a script.
using UnityEngine;

public class EventDelegate
{
    private MonoBehaviour target;
    private string methodName;

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        this.target = target;
        this.methodName = methodName;
    }

    public void Execute()
    {
        Engine.call(target, methodName);
    }
}
