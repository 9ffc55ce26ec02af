/*
 * Deactivates its GameObject in Start, so it is hidden once play begins.
 */
using UnityEngine;

namespace Garveto
{
	public class HideWhenPlay : BaseMonoBehaviour
	{
		private void Start()
		{
			base.gameObject.SetActive(false);
		}
	}
}
