[System.Serializable]
public partial class light_flicker : UnityEngine.MonoBehaviour
{
	public UnityEngine.Light FlashingLight;
	public light_flicker ()
	{
	}
	public virtual void FixedUpdate ()
	{
		float rand = UnityEngine.Random.value;
		// Random.value lies in [0,1], so the light is on only for rolls up to 0.2, about one
		// physics step in five.
		if (rand > 0.2f)
			FlashingLight.enabled = false;
		else
			FlashingLight.enabled = true;
	}
	public virtual void Main ()
	{
		FlashingLight.enabled = false;
	}
}
