// Stand-in for LoopScrollRect: the classes that the hubs construct, each an empty MonoBehaviour.
namespace UnityEngine.UI
{
    public class LoopHorizontalScrollRect : MonoBehaviour
    {
    }

    public class LoopVerticalScrollRect : MonoBehaviour
    {
    }
}
