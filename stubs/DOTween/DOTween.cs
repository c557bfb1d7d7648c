// Stand-in for DOTween: named only by using directives, so its namespaces are empty.
namespace DG.Tweening
{
}

namespace DG.Tweening.Core
{
}

namespace DG.Tweening.Plugins.Core.PathCore
{
}

namespace DG.Tweening.Plugins.Options
{
}
