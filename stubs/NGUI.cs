// Stand-in for NGUI, the Unity UI kit, which can't be had here: only the members of its widgets
// that the project's scripts call. A click is the host calling UIEventListener.onClick.
using UnityEngine;

public class UILabel : MonoBehaviour {
    public string text;
}

public class UITexture : MonoBehaviour {
    public Texture mainTexture;
}

public class UIButton : MonoBehaviour {
    /// <summary>
    /// Only a flag; NGUI also toggles the collider.
    /// </summary>
    public bool isEnabled = true;
}

public class UIPanel : MonoBehaviour {
    public float alpha = 1f;
}

public class UIEventListener : MonoBehaviour {
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    /// <summary>
    /// 物体的监听器，第一次用时添加
    /// </summary>
    public static UIEventListener Get(GameObject go) {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }
}
