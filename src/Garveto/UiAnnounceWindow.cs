using UnityEngine;

namespace Garveto {
    /// <summary>
    /// Announces entering an area: shown while its clip plays.
    /// </summary>
    public class UiAnnounceWindow : UiBaseWindow {
        /// <summary>
        /// Starts hidden.
        /// </summary>
        protected override void Awake() {
            base.Awake();
            SetActive(false);
        }

        /// <summary>
        /// Shows the window until its clip ends.
        /// </summary>
        public void Open() {
            SetActive(true);
            PlayAnimation("UiAnnounceWindow@open", delegate { SetActive(false); }, 0f);
        }
    }
}
