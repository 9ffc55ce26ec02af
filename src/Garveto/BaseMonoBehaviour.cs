using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// Base of the project's components.
	/// </summary>
	public class BaseMonoBehaviour : MonoBehaviour
	{
	}
}
