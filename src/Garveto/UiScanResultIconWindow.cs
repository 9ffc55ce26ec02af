using UnityEngine;
using UnityEngine.UI;

namespace Garveto {
    /// <summary>
    /// Icons of a scan's result, one for each enemy scanned.
    /// </summary>
    public class UiScanResultIconWindow : UiBaseWindow {
        /// <summary>
        /// Adds the icon of the enemy's scan level, named after the enemy.
        /// </summary>
        public void AddIcon(FieldCharacter character) {
            EnemyParameter parameter = character.GetParameter<EnemyParameter>();
            if (parameter == null) {
                return;
            }
            GameObject icon = new GameObject(character.name);
            icon.transform.parent = transform;
            icon.AddComponent<Image>().sprite = SingletonMonoBehaviour<UiManager>.instance.GetSprite("icon_scan_" + parameter.machineryScanLevel, ResourcesLoadCategory.Static);
        }
    }
}
