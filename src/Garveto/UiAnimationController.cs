using System;
using UnityEngine;

namespace Garveto {
    /// <summary>
    /// Plays a window's clips. The clips are art that does not ship: each is a blank placeholder of
    /// no length, so a clip ends on the frame after it starts.
    /// </summary>
    public class UiAnimationController : BaseMonoBehaviour {
        private bool m_playing;
        private int m_playFrame;
        private Action m_onEnd;

        /// <summary>
        /// Whether a clip is playing.
        /// </summary>
        public bool playing {
            get {
                return m_playing;
            }
        }

        /// <summary>
        /// Plays a clip: onStart now, onEnd when it ends. The clip's name, loop, time, speed, blend
        /// and events have nothing to act on in a clip of no length; they stay in the form the
        /// tutorial window calls.
        /// </summary>
        public void Play(string clipName, bool isLoop, float startTime, float speed, float blendTime, Action onStart, Action onEnd, Action<string> onEvent) {
            m_onEnd = onEnd;
            m_playing = true;
            m_playFrame = Time.frameCount;
            onStart.Call();
        }

        /// <summary>
        /// Ends a clip on the frame after it started.
        /// </summary>
        private void Update() {
            if (!m_playing || m_playFrame == Time.frameCount) {
                return;
            }
            m_playing = false;
            Action onEnd = m_onEnd;
            m_onEnd = null;
            onEnd.Call();
        }
    }
}
