// Stand-in for IsoTools: the classes that the hubs construct, each an empty MonoBehaviour.
using UnityEngine;

namespace IsoTools
{
    public class IsoObject : MonoBehaviour
    {
    }

    public class IsoWorld : MonoBehaviour
    {
    }
}
