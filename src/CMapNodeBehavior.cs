/// <summary>
/// Component type that adds no members to CWizComponent.
/// </summary>
public class CMapNodeBehavior : CWizComponent
{
}
