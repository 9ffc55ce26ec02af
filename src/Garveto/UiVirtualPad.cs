using UnityEngine;

namespace Garveto {
    /// <summary>
    /// The on-screen pad; each flag is set for the frame in which its button was clicked.
    /// </summary>
    public class UiVirtualPad : UiBaseWindow {
        [SerializeField]
        private UiSelectableController m_btnAction;

        [SerializeField]
        private UiSelectableController m_btnOpenCamp;

        [SerializeField]
        private UiSelectableController m_btnPartyChat;

        [SerializeField]
        private UiSelectableController m_btnMachinerySkill;

        /// <summary>
        /// The action button was clicked this frame.
        /// </summary>
        public bool isBtnActionClicked {
            get;
            private set;
        }

        /// <summary>
        /// The camp button was clicked this frame.
        /// </summary>
        public bool isBtnOpenCampClicked {
            get;
            private set;
        }

        /// <summary>
        /// The party chat button was clicked this frame.
        /// </summary>
        public bool isBtnPartyChatClicked {
            get;
            private set;
        }

        /// <summary>
        /// The machinery skill button was clicked this frame.
        /// </summary>
        public bool isBtnMachinerySkillClicked {
            get;
            private set;
        }

        /// <summary>
        /// Sets each flag on its button's click.
        /// </summary>
        protected override void Awake() {
            base.Awake();
            AddClickUiAction(m_btnAction, ui => isBtnActionClicked = true);
            AddClickUiAction(m_btnOpenCamp, ui => isBtnOpenCampClicked = true);
            AddClickUiAction(m_btnPartyChat, ui => isBtnPartyChatClicked = true);
            AddClickUiAction(m_btnMachinerySkill, ui => isBtnMachinerySkillClicked = true);
        }

        /// <summary>
        /// Clears the flags at the frame's end.
        /// </summary>
        private void LateUpdate() {
            isBtnActionClicked = false;
            isBtnOpenCampClicked = false;
            isBtnPartyChatClicked = false;
            isBtnMachinerySkillClicked = false;
        }

        /// <summary>
        /// Clears the flags when the pad is hidden, as a hidden pad gets no LateUpdate.
        /// </summary>
        private void OnDisable() {
            LateUpdate();
        }
    }
}
