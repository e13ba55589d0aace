using UnityEngine;

/// <summary>
/// 各场景共用的跳转
/// </summary>
public class CommonController : MonoBehaviour {
    /// <summary>
    /// 跳转到菜单场景
    /// </summary>
    public void GoMenuSence() {
        Application.LoadLevel("Sence01");
    }
}
