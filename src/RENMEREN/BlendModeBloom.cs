namespace RENMEREN
{
	// How the bloom joins the picture; the bloom shader takes it as _BlendMode.
	public enum BlendModeBloom
	{
		Add,
		Screen
	}
}
