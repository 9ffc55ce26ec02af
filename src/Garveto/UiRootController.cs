using UnityEngine;

namespace Garveto {
    /// <summary>
    /// Marks the root of an interface tree, which its views find through uiRootCtrl.
    /// </summary>
    public class UiRootController : UiBaseMonoBehaviour {
    }
}
