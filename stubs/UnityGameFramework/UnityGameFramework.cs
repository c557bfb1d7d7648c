// Stand-in for the UnityGameFramework runtime: named only by a using directive, so its namespace is empty.
namespace ThreeDISevenZeroR.UnityGameFramework.Runtime
{
}
