public class CDeckUI : CWizComponent
{
    // Cards dealt per second.
    public float DealSpeed = 4;
}
