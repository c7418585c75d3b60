public class CMapNodeBehavior : CWizComponent
{
}
