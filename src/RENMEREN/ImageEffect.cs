using UnityEngine;

namespace RENMEREN
{
	/// <summary>
	/// Marks a camera that carries the pack's image effects, which require it.
	/// </summary>
	public class ImageEffect : MonoBehaviour
	{
	}
}
