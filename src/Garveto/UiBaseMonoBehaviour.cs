/*
 * Gives UI behaviours cached access to their RectTransform, Selectable, root Canvas, that canvas's
 * CanvasScaler and the UiRootController above them. Each property looks its component up on first
 * read and keeps it in the backing field. The checks use Unity's null comparison, so a lookup that
 * found nothing, or a component that was destroyed, is searched for again on the next read.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Garveto {
    public class UiBaseMonoBehaviour : BaseMonoBehaviour {
        private RectTransform m_rectTransform;
        private Selectable m_selectable;
        private Canvas m_rootCanvas;
        private CanvasScaler m_rootCanvasScaler;
        private UiRootController m_uiRootCtrl;

        public RectTransform rectTransform {
            get {
                if (m_rectTransform == null) {
                    m_rectTransform = GetComponent<RectTransform>();
                }

                return m_rectTransform;
            }
        }

        public Selectable selectable {
            get {
                if (m_selectable == null) {
                    m_selectable = GetComponent<Selectable>();
                }

                return m_selectable;
            }
        }

        public Canvas rootCanvas {
            get {
                if (m_rootCanvas == null) {
                    // Parents are searched including inactive ones, then children. The second loop
                    // runs even when a parent matched, so a root canvas found among the children
                    // replaces the one found in the parents.
                    Canvas[] canvasArray = GetComponentsInParent<Canvas>(true);
                    for (int i = 0; i < canvasArray.Length; i++) {
                        if (canvasArray[i].isRootCanvas) {
                            m_rootCanvas = canvasArray[i];
                            break;
                        }
                    }

                    canvasArray = GetComponentsInChildren<Canvas>(true);
                    for (int i = 0; i < canvasArray.Length; i++) {
                        if (canvasArray[i].isRootCanvas) {
                            m_rootCanvas = canvasArray[i];
                            break;
                        }
                    }
                }
                return m_rootCanvas;
            }
        }

        public CanvasScaler rootCanvasScaler {
            get {
                if (m_rootCanvasScaler == null) {
                    // Reading rootCanvas here may run its own search first. With no root canvas
                    // the scaler stays null and is looked up again on the next read.
                    if (rootCanvas != null) {
                        m_rootCanvasScaler = rootCanvas.GetComponent<CanvasScaler>();
                    }
                }
                return m_rootCanvasScaler;
            }
        }

        public UiRootController uiRootCtrl {
            get {
                if (m_uiRootCtrl == null) {
                    m_uiRootCtrl = GetComponentInParent<UiRootController>();
                }
                return m_uiRootCtrl;
            }
        }
    }
}
