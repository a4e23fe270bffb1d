// Stand-in for the Unity engine's UI module: src/ names its namespace, calls none of it.
namespace UnityEngine.UI;

public class Text : MonoBehaviour
{
}
