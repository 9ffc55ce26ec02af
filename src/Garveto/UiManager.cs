using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Garveto {
    /// <summary>
    /// Holds the field's windows and the tutorial window, and loads the interface's sprites.
    /// </summary>
    public class UiManager : SingletonMonoBehaviour<UiManager> {
        [SerializeField]
        private UiVirtualPad m_uiVirtualPad;

        [SerializeField]
        private UiMachinerySkillWindow m_uiMachinerySkillWindow;

        [SerializeField]
        private UiAnnounceWindow m_uiAnnounceWindow;

        [SerializeField]
        private UiTutorialWindow m_uiTutorialWindow;

        private UiScanResultIconWindow m_uiScanResultIconWindow;
        private Dictionary<string, Sprite> m_staticSpriteDict = new Dictionary<string, Sprite>();
        private bool m_isInitialized;

        /// <summary>
        /// Ready once the manager has started with its windows.
        /// </summary>
        public static bool isInitialized {
            get {
                return instance != null && instance.m_isInitialized;
            }
        }

        /// <summary>
        /// The on-screen pad.
        /// </summary>
        public UiVirtualPad uiVirtualPad {
            get {
                return m_uiVirtualPad;
            }
        }

        /// <summary>
        /// The machinery skill window.
        /// </summary>
        public UiMachinerySkillWindow uiMachinerySkillWindow {
            get {
                return m_uiMachinerySkillWindow;
            }
        }

        /// <summary>
        /// The area announcement.
        /// </summary>
        public UiAnnounceWindow uiAnnounceWindow {
            get {
                return m_uiAnnounceWindow;
            }
        }

        /// <summary>
        /// Ready once every window has woken.
        /// </summary>
        private void Start() {
            m_isInitialized = true;
        }

        /// <summary>
        /// Makes the scan result window anew, adding one enemy's icon a frame.
        /// </summary>
        public IEnumerator CreateScanResultIconWindow(List<FieldCharacter> characterList) {
            DeleteScanResultIconWindow();
            GameObject window = new GameObject("UiScanResultIconWindow");
            window.transform.parent = transform;
            m_uiScanResultIconWindow = window.AddComponent<UiScanResultIconWindow>();
            UiScanResultIconWindow created = m_uiScanResultIconWindow;
            for (int i = 0; i < characterList.Count; i++) {
                yield return null;
                // A delete or a new scan in between ends this one.
                if (created != m_uiScanResultIconWindow) {
                    yield break;
                }
                created.AddIcon(characterList[i]);
            }
        }

        /// <summary>
        /// Removes the scan result window.
        /// </summary>
        public void DeleteScanResultIconWindow() {
            if (m_uiScanResultIconWindow != null) {
                Destroy(m_uiScanResultIconWindow.gameObject);
            }
            m_uiScanResultIconWindow = null;
        }

        /// <summary>
        /// The pad is hidden while an event runs.
        /// </summary>
        public void Notify(Notification notification) {
            switch (notification) {
                case Notification.EventStart:
                    m_uiVirtualPad.SetActive(false);
                    break;
                case Notification.EventEnd:
                    m_uiVirtualPad.SetActive(true);
                    break;
            }
        }

        /// <summary>
        /// Loads the sprite of the id from Sprite/; static ones are kept once loaded.
        /// </summary>
        public Sprite GetSprite(string spriteId, ResourcesLoadCategory category) {
            Sprite sprite;
            if (category == ResourcesLoadCategory.Static && m_staticSpriteDict.TryGetValue(spriteId, out sprite)) {
                return sprite;
            }
            sprite = Resources.Load<Sprite>("Sprite/" + spriteId);
            if (category == ResourcesLoadCategory.Static) {
                m_staticSpriteDict[spriteId] = sprite;
            }
            return sprite;
        }

        /// <summary>
        /// Removes the tutorial window.
        /// </summary>
        public void DeleteTutorialWindow() {
            if (m_uiTutorialWindow != null) {
                Destroy(m_uiTutorialWindow.gameObject);
            }
            m_uiTutorialWindow = null;
        }
    }
}
