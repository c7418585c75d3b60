/// <summary>
/// The game's shared state and managers. The managers register themselves in Awake.
/// </summary>
public static class Globals
{
    public static CSettings Settings = new CSettings();
    public static CPlayer ScreenPlayer = new CPlayer();
    public static CUIMgr UI;
    public static CAudioMgr AudioMgr;
    public static CSequenceMgr SequenceMgr;
}
