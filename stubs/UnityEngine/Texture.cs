// Stand-in for the Unity engine: an image asset; nothing is drawn.
namespace UnityEngine;

public class Texture : Object
{
}
