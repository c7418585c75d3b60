public class CPlayerBehavior : CWizComponent
{
}
