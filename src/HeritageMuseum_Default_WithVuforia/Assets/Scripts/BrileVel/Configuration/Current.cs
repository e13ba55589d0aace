using UnityEngine;

namespace BrileVel.Configuration {
    /// <summary>
    /// 当前状态
    /// </summary>
    public static class Current {
        /// <summary>
        /// 摄像头正在识别的图片目标
        /// </summary>
        public static GameObject TrackerObject;
    }
}
