/// <summary>
/// Empty component base; CPlayer lists its subclasses as behaviours.
/// </summary>
public class CPlayerBehavior : CWizComponent
{
}
