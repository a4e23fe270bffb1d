// Stand-in for the Unity engine: an image made from loaded bytes; nothing is drawn.
namespace UnityEngine;

public class Texture2D : Texture
{
}
