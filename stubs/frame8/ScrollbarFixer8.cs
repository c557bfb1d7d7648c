// Stand-in for frame8's ScrollbarFixer8, which the hub only constructs: an empty MonoBehaviour.
using UnityEngine;

namespace frame8.Logic.Misc.Visual.UI.MonoBehaviours
{
    public class ScrollbarFixer8 : MonoBehaviour
    {
    }
}

namespace frame8.Logic.Misc.Visual.UI
{
}

namespace frame8.Logic.Misc.Visual.UI.Abstracts
{
}
