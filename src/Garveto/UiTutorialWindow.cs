/*
 * Shows a paged tutorial dialog built from master data. Open loads the title, splits the
 * description into pages and fills the image slots, then NextPage walks the pages until going past
 * the last one closes the window. A backlog mode lets the player re-read pages already passed
 * without moving the main page index. m_type changes what the shared buttons do, and L1 is rebound
 * between the backlog button and the backlog-previous button when the mode changes. Close plays an
 * animation and only then runs the callback and hides or deletes the window.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Garveto {

    public class UiTutorialWindow : UiBaseWindow {
        public enum Type {
            Normal,
            Backlog,
        }

        [SerializeField]
        private Text m_txtTitle;

        [SerializeField]
        private GameObject m_objImage;

        [SerializeField]
        private Image[] m_imgDescriptionList;

        [SerializeField]
        private Text m_txtDiscription;

        [SerializeField]
        private UiSelectableController m_btnNext;

        [SerializeField]
        private UiSelectableController m_btnClose;

        [SerializeField]
        private UiSelectableController m_btnBacklog;

        [SerializeField]
        private UiSelectableController m_btnBacklogPrev;

        [SerializeField]
        private UiSelectableController m_btnBacklogNext;

        [SerializeField]
        private GameObject m_objDefaultObj;

        [SerializeField]
        private GameObject m_objBacklogObj;

        [SerializeField]
        private Color m_colorBacklogText;

        [SerializeField]
        private GameObject m_goBackground;

        [SerializeField]
        private GameObject m_goNextIcon;

        /// <summary>
        /// Pages of the current tutorial; Open makes sure there is at least one entry, using an
        /// empty string when splitting returns null.
        /// </summary>
        private List<string> m_textList;
        /// <summary>
        /// Index of the page shown in Normal mode; it is also the furthest page the backlog can
        /// move forward to.
        /// </summary>
        private int m_textIndex = 0;
        private Action m_onClose;
        private bool m_isEnableDeleteOnClose;
        private Type m_type;
        /// <summary>
        /// Page shown in backlog mode, kept between 0 and m_textIndex by the backlog handlers.
        /// </summary>
        private int m_backlogTextIndex = 0;
        /// <summary>
        /// While set, Update advances one page per frame in Normal mode, as long as no animation is
        /// playing.
        /// </summary>
        private bool m_skip;
        private bool m_isCloseCross;

        /// <summary>
        /// Visibility follows the GameObject's own active flag, so the guards in Open and Close
        /// depend on SetActive.
        /// </summary>
        public override bool showing {
            get {
                return gameObject.activeSelf;
            }
        }

        public bool skip {
            get {
                return m_skip;
            }
            set {
                m_skip = value;
            }
        }

        public bool isCloseCross {
            get {
                return m_isCloseCross;
            }
        }

        protected override void Awake() {
            base.Awake();
            // Starts hidden; only Open shows it.
            SetActive(false);
            // R1 drives backlog-next, whose handler ignores presses outside backlog mode. L1 is
            // rebound later by OpenBacklog and CloseBacklog.
            AddInputToClickUi(KeyConfig.Circle, m_btnNext);
            AddInputToClickUi(KeyConfig.Cross, m_btnClose);
            AddInputToClickUi(KeyConfig.L1, m_btnBacklog);
            AddInputToClickUi(KeyConfig.R1, m_btnBacklogNext);
            AddClickUiAction(m_btnNext, OnBtnNextClicked);
            AddClickUiAction(m_btnClose, OnBtnCloseClicked);
            AddClickUiAction(m_btnBacklog, OnBtnBacklogClicked);
            AddClickUiAction(m_btnBacklogPrev, OnBtnBacklogPrevClicked);
            AddClickUiAction(m_btnBacklogNext, OnBtnBacklogNextClicked);
            skip = false;
        }

        protected override void Update() {
            // Returns before base.Update while an animation plays, so skip cannot advance pages
            // during the open or close animation.
            if (playingAnim) {
                return;
            }
            base.Update();
            switch (m_type) {
                case Type.Normal:
                    if (skip) {
                        NextPage();
                    }
                    break;
                case Type.Backlog:
                    break;
            }
        }

        public void OnBtnCloseClicked(UiSelectableController clickedUi) {
            // In backlog mode the close button leaves the backlog instead of closing the window.
            if (m_type == Type.Backlog) {
                CloseBacklog();
                return;
            }
            Close();
        }

        public void OnBtnNextClicked(UiSelectableController clickedUi) {
            // In backlog mode the next button also just leaves the backlog, returning to the
            // current page.
            if (m_type == Type.Backlog) {
                CloseBacklog();
                return;
            }
            NextPage();
        }

        public void OnBtnBacklogClicked(UiSelectableController clickedUi) {
            OpenBacklog();
        }

        public void OnBtnBacklogPrevClicked(UiSelectableController clickedUi) {
            if (m_type != Type.Backlog) {
                return;
            }
            // At page 0 the index stays put and no sound plays, but the text is still rewritten.
            if (m_backlogTextIndex > 0) {
                m_backlogTextIndex--;
                SingletonMonoBehaviour<SoundManager>.instance.PlaySe(SeKey.NextDesc);
            }
            m_txtDiscription.text = m_textList[m_backlogTextIndex];
        }

        public void OnBtnBacklogNextClicked(UiSelectableController clickedUi) {
            if (m_type != Type.Backlog) {
                return;
            }
            // Forward browsing stops at the current page. For example, with m_textIndex at 2 the
            // backlog can reach index 2 and no further.
            if (m_textIndex > m_backlogTextIndex) {
                m_backlogTextIndex++;
                SingletonMonoBehaviour<SoundManager>.instance.PlaySe(SeKey.NextDesc);
            }
            m_txtDiscription.text = m_textList[m_backlogTextIndex];
        }

        public void Open(string tutorialId, bool isCloseCross, bool isEnableBackground = true, Action onClose = null, bool isEnableDeleteOnClose = true) {
            // Ignored while the window is visible or animating, so a second Open cannot replace
            // the pages of a window already on screen.
            if (showing || (animCtrl != null && animCtrl.playing)) {
                return;
            }
            MstTutorialData.Param param = SingletonMonoBehaviour<MasterDataManager>.instance.GetTutorialData(tutorialId);
            if (param == null) {
                return;
            }
            m_txtTitle.text = SingletonMonoBehaviour<MasterDataManager>.instance.GetUniqueTextName(param.m_id, Language.Invalid, 0, true);
            var description = SingletonMonoBehaviour<MasterDataManager>.instance.GetUniqueTextDescription(param.m_id);
            m_textList = UiCommon.SplitMessage(description, null);
            if (m_textList == null) {
                m_textList = new List<string>();
                m_textList.Add(string.Empty);
            }
            // Every Open starts again at the first page.
            m_textIndex = 0;
            m_txtDiscription.text = m_textList[m_textIndex];
            int imageCount = 0;
            m_objImage.SetActive(true);
            // Slot i uses graphic id i, and an empty id hides that slot. If no slot gets an image,
            // the whole image area is hidden.
            for (int i = 0; i < m_imgDescriptionList.Length; i++) {
                if (!param.m_graphicId[i].IsNullOrEmpty()) {
                    m_imgDescriptionList[i].gameObject.SetActive(true);
                    m_imgDescriptionList[i].sprite = SingletonMonoBehaviour<UiManager>.instance.GetSprite(param.m_graphicId[i], ResourcesLoadCategory.Dynamic);
                    imageCount++;
                    continue;
                }

                m_imgDescriptionList[i].gameObject.SetActive(false);
            }

            if (imageCount <= 0) {
                m_objImage.SetActive(false);
            }

            m_isCloseCross = isCloseCross;
            if (isCloseCross) {
                m_btnClose.gameObject.SetActive(true);
            } else {
                m_btnClose.gameObject.SetActive(false);
            }

            m_goBackground.SetActive(isEnableBackground);
            m_onClose = onClose;
            m_isEnableDeleteOnClose = isEnableDeleteOnClose;
            // Resets a backlog left open from an earlier session before the window is shown; in
            // Normal mode it returns at once.
            CloseBacklog();
            SetActive(true);
            PlayAnimation("UiTutorialWindow@open", delegate { }, 0f);
        }

        public void Close() {
            if (!showing) {
                return;
            }
            if (animCtrl != null && animCtrl.playing) {
                return;
            }
            SingletonMonoBehaviour<SoundManager>.instance.PlaySe(SeKey.Close);
            // The callback runs before the window is hidden, and before UiManager deletes it when
            // m_isEnableDeleteOnClose is set.
            animCtrl.Play("UiTutorialWindow@close", false, 0f, 1f, 0f, null, delegate {
                m_onClose.Call();
                SetActive(false);
                if (m_isEnableDeleteOnClose) {
                    SingletonMonoBehaviour<UiManager>.instance.DeleteTutorialWindow();
                }
            }, null);
        }

        private void NextPage() {
            // Going past the last page closes the window instead of showing a page. With three
            // pages, a call at index 2 sets the index to 3 and calls Close.
            m_textIndex++;
            if (m_textList.Count <= m_textIndex) {
                Close();
                return;
            }
            m_txtDiscription.text = m_textList[m_textIndex];
            SingletonMonoBehaviour<SoundManager>.instance.PlaySe(SeKey.NextDesc);
        }

        private void OpenBacklog() {
            // Needs at least one page already passed. Entering starts one page back, so from index
            // 2 the backlog shows page 1.
            if (m_textIndex < 1 || m_type == Type.Backlog) {
                return;
            }

            m_type = Type.Backlog;
            m_backlogTextIndex = m_textIndex - 1;
            m_txtDiscription.text = m_textList[m_backlogTextIndex];
            m_txtDiscription.color = m_colorBacklogText;
            m_objBacklogObj.SetActive(true);
            // While in backlog, L1 steps back through pages instead of reopening the backlog.
            AddInputToClickUi(KeyConfig.L1, m_btnBacklogPrev);
            // The close button is always shown in backlog mode so it can be left; CloseBacklog
            // restores the visibility chosen in Open.
            m_btnClose.gameObject.SetActive(true);
            SingletonMonoBehaviour<SoundManager>.instance.PlaySe(SeKey.NextDesc);
            m_goNextIcon.SetActive(false);
        }

        private void CloseBacklog() {
            if (m_type == Type.Normal) {
                return;
            }

            m_type = Type.Normal;
            // Shows the page the main index was on again, since browsing only changed
            // m_backlogTextIndex.
            m_txtDiscription.text = m_textList[m_textIndex];
            m_txtDiscription.color = Color.white;
            m_objBacklogObj.SetActive(false);
            AddInputToClickUi(KeyConfig.L1, m_btnBacklog);
            if (isCloseCross) {
                m_btnClose.gameObject.SetActive(true);
            } else {
                m_btnClose.gameObject.SetActive(false);
            }
            SingletonMonoBehaviour<SoundManager>.instance.PlaySe(SeKey.Close);
            m_goNextIcon.SetActive(true);
        }

        /// <summary>
        /// Uses the same conditions as the guard in OpenBacklog, so callers can tell whether
        /// opening the backlog would do anything.
        /// </summary>
        public bool IsEnableBacklog() {
            if (m_type == Type.Backlog) {
                return false;
            }
            if (m_textIndex <= 0) {
                return false;
            }

            return true;
        }

        public bool IsBacklog() {
            return m_type == Type.Backlog;
        }
    }
}
