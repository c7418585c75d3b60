[System.Serializable]
public partial class billboard : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform target;
	public billboard ()
	{
	}
	public virtual void Start ()
	{
	}
	public virtual void Update ()
	{
		// Runs every frame, so the object keeps facing target even when either one moves.
		this.transform.LookAt (target);
	}
	public virtual void Main ()
	{
	}
}
