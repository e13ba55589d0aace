// Stand-in for the Vuforia AR SDK, which can't be had here: an image target's TrackableBehaviour
// and its handlers. There is no camera: the host reports a target found or lost.
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia {
    public interface ITrackableEventHandler {
        void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
    }

    public class TrackableBehaviour : MonoBehaviour {
        public enum Status { NOT_FOUND, DETECTED, TRACKED, EXTENDED_TRACKED }

        private Status status = Status.NOT_FOUND;
        private List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

        public void RegisterTrackableEventHandler(ITrackableEventHandler handler) {
            handlers.Add(handler);
        }

        /// <summary>
        /// 摄像头找到或丢失目标（由宿主调用），告知已注册的处理者
        /// </summary>
        public void OnTrackerUpdate(Status newStatus) {
            Status previousStatus = status;
            status = newStatus;
            // Notifies on repeats too; Vuforia only notifies on a change.
            foreach (ITrackableEventHandler handler in handlers) {
                handler.OnTrackableStateChanged(previousStatus, newStatus);
            }
        }
    }
}
