// Stand-in for the Spine runtime: the classes that the hubs construct, each an empty MonoBehaviour.
using UnityEngine;

namespace Spine
{
}

namespace Spine.Unity
{
    public class AtlasAsset : MonoBehaviour
    {
    }

    public class BoneFollower : MonoBehaviour
    {
    }

    public class BoneFollowerGraphic : MonoBehaviour
    {
    }

    public class SkeletonAnimation : MonoBehaviour
    {
    }

    public class SkeletonDataAsset : MonoBehaviour
    {
    }

    public class SkeletonGraphic : MonoBehaviour
    {
    }
}

namespace Spine.Unity.Modules
{
    public class SkeletonRendererCustomMaterials : MonoBehaviour
    {
    }
}
