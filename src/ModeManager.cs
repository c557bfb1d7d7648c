/// <summary>
/// The game's current mode; m_core_Pve is set while the core PvE mode runs.
/// </summary>
public class ModeManager
{
    public static readonly ModeManager Instance = new ModeManager();

    public bool m_core_Pve = false;
}
