/*
 * Sets this object's draw order from Order once, at Start. For UI it uses a Canvas with
 * overrideSorting, so this canvas sorts by Order instead of following its parent. Otherwise it
 * writes Order into every Renderer beneath it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Talmenix.Brarevel {
    public class UIDepth : MonoBehaviour {

        public int Order;
        public bool isClick;
        public bool isUI = true;
        // Use this for initialization
        void Start() {
            if (isUI) {
                Canvas cs = GetComponent<Canvas>();
                GraphicRaycaster cg = GetComponent<GraphicRaycaster>();
                if (cs == null) {
                    cs = gameObject.AddComponent<Canvas>();
                    // A raycaster is added only when the Canvas is newly created, so an existing
                    // Canvas is left as it is.
                    if (isClick && cg == null) {
                        cg = gameObject.AddComponent<GraphicRaycaster>();
                    }
                }
                cs.overrideSorting = true;
                cs.sortingOrder = Order;
            } else {
                Renderer[] renderers = GetComponentsInChildren<Renderer>();
                foreach (var render in renderers) {
                    render.sortingOrder = Order;
                }
            }
        }
    }
}
