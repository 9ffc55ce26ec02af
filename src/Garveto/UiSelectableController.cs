using System;
using UnityEngine;

namespace Garveto {
    /// <summary>
    /// A view that can be clicked.
    /// </summary>
    public class UiSelectableController : UiBaseMonoBehaviour {
        /// <summary>
        /// Called with this view when it is clicked.
        /// </summary>
        public event Action<UiSelectableController> onClick;

        /// <summary>
        /// Clicks the view.
        /// </summary>
        public void Click() {
            if (onClick != null) {
                onClick(this);
            }
        }
    }
}
