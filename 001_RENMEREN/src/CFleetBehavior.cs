public class CFleetBehavior : CWizComponent
{
}
