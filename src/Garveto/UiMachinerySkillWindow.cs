using UnityEngine;

namespace Garveto {
    /// <summary>
    /// The machinery skill window; each flag is set for the frame in which its button was clicked.
    /// </summary>
    public class UiMachinerySkillWindow : UiBaseWindow {
        [SerializeField]
        private UiSelectableController m_btnBoost;

        [SerializeField]
        private UiSelectableController m_btnScan;

        /// <summary>
        /// The boost button was clicked this frame.
        /// </summary>
        public bool isBtnBoostClicked {
            get;
            private set;
        }

        /// <summary>
        /// The scan button was clicked this frame.
        /// </summary>
        public bool isBtnScanClicked {
            get;
            private set;
        }

        /// <summary>
        /// Sets each flag on its button's click.
        /// </summary>
        protected override void Awake() {
            base.Awake();
            AddClickUiAction(m_btnBoost, ui => isBtnBoostClicked = true);
            AddClickUiAction(m_btnScan, ui => isBtnScanClicked = true);
        }

        /// <summary>
        /// Clears the flags at the frame's end.
        /// </summary>
        private void LateUpdate() {
            isBtnBoostClicked = false;
            isBtnScanClicked = false;
        }
    }
}
