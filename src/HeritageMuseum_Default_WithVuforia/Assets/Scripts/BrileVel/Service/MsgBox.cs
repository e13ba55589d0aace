/*
 * Shows the message box: it writes the title and content into labels found by name, binds the OK
 * button, then sets the panel's alpha to 1. Clicking OK sets alpha to 0 before calling onOk, if
 * any. The type, msgId and onCancel arguments are not read.
 */
using BrileVel.Entity;
using UnityEngine;

namespace BrileVel.Service {
    /// <summary>
    /// 信息提示框
    /// </summary>
    public static class MsgBox {
        /// <summary>
        /// 显示提示框；确定按钮关闭它，并调用 onOk
        /// </summary>
        public static void ShowMsg(MsgBoxType type, int msgId, string title, string content, UIEventListener.VoidDelegate onOk, UIEventListener.VoidDelegate onCancel) {
            UIPanel panel = GameObject.Find("Panel_MsgBox").GetComponent<UIPanel>();
            GameObject.Find("MsgBox_Title").GetComponent<UILabel>().text = title;
            GameObject.Find("MsgBox_Content").GetComponent<UILabel>().text = content;
            UIEventListener.Get(GameObject.Find("MsgBox_OkBtn")).onClick = go => {
                panel.alpha = 0;
                if (onOk != null) {
                    onOk(go);
                }
            };
            panel.alpha = 1;
        }
    }
}
