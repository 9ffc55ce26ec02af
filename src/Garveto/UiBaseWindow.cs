using System;
using System.Collections.Generic;
using UnityEngine;

namespace Garveto {
    /// <summary>
    /// Base of the windows: showing, the keys bound to its buttons, and its animation.
    /// </summary>
    public class UiBaseWindow : UiBaseMonoBehaviour {
        /// <summary>
        /// The button each key clicks; binding a key again replaces its button.
        /// </summary>
        private Dictionary<KeyConfig, UiSelectableController> m_inputToClickUi = new Dictionary<KeyConfig, UiSelectableController>();
        private UiAnimationController m_animCtrl;

        /// <summary>
        /// Whether the window is shown.
        /// </summary>
        public virtual bool showing {
            get {
                return gameObject.activeInHierarchy;
            }
        }

        /// <summary>
        /// The window's animation.
        /// </summary>
        public UiAnimationController animCtrl {
            get {
                return m_animCtrl;
            }
        }

        /// <summary>
        /// Whether an animation of the window is playing.
        /// </summary>
        public bool playingAnim {
            get {
                return m_animCtrl != null && m_animCtrl.playing;
            }
        }

        /// <summary>
        /// Finds or adds the animation controller.
        /// </summary>
        protected virtual void Awake() {
            m_animCtrl = GetComponent<UiAnimationController>();
            if (m_animCtrl == null) {
                m_animCtrl = gameObject.AddComponent<UiAnimationController>();
            }
        }

        /// <summary>
        /// Clicks the shown button of each key pressed this frame.
        /// </summary>
        protected virtual void Update() {
            foreach (KeyValuePair<KeyConfig, UiSelectableController> pair in new List<KeyValuePair<KeyConfig, UiSelectableController>>(m_inputToClickUi)) {
                if (pair.Value != null && pair.Value.gameObject.activeInHierarchy && SingletonMonoBehaviour<GameManager>.instance.IsInputButton(pair.Key)) {
                    pair.Value.Click();
                }
            }
        }

        /// <summary>
        /// Shows or hides the window.
        /// </summary>
        public void SetActive(bool value) {
            gameObject.SetActive(value);
        }

        /// <summary>
        /// Binds a key to click the button.
        /// </summary>
        public void AddInputToClickUi(KeyConfig keyConfig, UiSelectableController clickUi) {
            m_inputToClickUi[keyConfig] = clickUi;
        }

        /// <summary>
        /// Adds an action to the button's click.
        /// </summary>
        public void AddClickUiAction(UiSelectableController clickUi, Action<UiSelectableController> action) {
            clickUi.onClick += action;
        }

        /// <summary>
        /// Plays a clip of the window once, calling onEnd when it ends.
        /// </summary>
        public void PlayAnimation(string clipName, Action onEnd, float startTime) {
            m_animCtrl.Play(clipName, false, startTime, 1f, 0f, null, onEnd, null);
        }
    }
}
