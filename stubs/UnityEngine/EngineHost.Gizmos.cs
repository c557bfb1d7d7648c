// Stand-in for Unity's engine: the host's gizmo pass, as the editor's scene view draws it.
namespace UnityEngine
{
    public static partial class EngineHost
    {
        /// <summary>Sends OnDrawGizmos to every running component.</summary>
        public static void DrawGizmos()
        {
            PlayerLoop.SendToAll("OnDrawGizmos", null);
        }
    }
}
