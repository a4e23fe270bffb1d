// Stand-in for the Unity engine: src/ names the type, calls none of it.
namespace UnityEngine;

public class Random
{
}
