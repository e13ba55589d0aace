/*
 * Shows or hides the loading panel through its alpha, finding the panel and title by name. Close
 * leaves the title text as it was.
 */
using UnityEngine;

namespace BrileVel.Service {
    /// <summary>
    /// 等待界面
    /// </summary>
    public static class UILoading {
        public static void ShowTitle(string title) {
            GameObject.Find("Loading_Title").GetComponent<UILabel>().text = title;
            GameObject.Find("Panel_Loading").GetComponent<UIPanel>().alpha = 1;
        }

        public static void Close() {
            GameObject.Find("Panel_Loading").GetComponent<UIPanel>().alpha = 0;
        }
    }
}
