/*
 * Start registers this handler with the TrackableBehaviour on the same object, which must already
 * be there or the call throws. Each change to detected, tracked or extended-tracked stores this
 * object in Current.TrackerObject. Other states, such as a lost target, leave it unchanged, so the
 * last target found stays current.
 */
using BrileVel.Configuration;
using UnityEngine;

namespace Vuforia {
    /// <summary>
    /// 图片目标的识别事件：识别到时记为当前目标，丢失时保留（离卡后仍显示）
    /// </summary>
    public class TrackableEventHandler_WithOFFCard : MonoBehaviour, ITrackableEventHandler {
        /// <summary>
        /// 文物编号 1 到 10
        /// </summary>
        public int infoNum;

        private TrackableBehaviour mTrackableBehaviour;

        void Start() {
            mTrackableBehaviour = GetComponent<TrackableBehaviour>();
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }

        public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus) {
            if (newStatus == TrackableBehaviour.Status.DETECTED ||
                newStatus == TrackableBehaviour.Status.TRACKED ||
                newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED) {
                Current.TrackerObject = gameObject;
            }
        }
    }
}
