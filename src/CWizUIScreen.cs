public class CWizUIScreen : CWizComponent
{
    // False when the screen is already shown.
    protected bool tryActivate()
    {
        if(gameObject.activeSelf)
            return false;

        gameObject.SetActive(true);
        return true;
    }

    // False when the screen is already hidden.
    protected bool tryDeactivate()
    {
        if(!gameObject.activeSelf)
            return false;

        gameObject.SetActive(false);
        return true;
    }
}
