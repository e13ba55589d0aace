// Stand-in for the Unity engine (UnityEngine), which can't be had here: not the engine, only the
// members that the project's scripts call, plus the few that the example, in Unity's place, needs
// to drive them (the loaded scene's behaviours, the key down in a frame).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine {
    public class Object {
        public string name;

        /// <summary>
        /// 已载入场景中激活物体上的 T 组件（宿主用它逐帧调用脚本）
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Component {
            return GameObject.scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object {
        /// <summary>
        /// 已载入场景的物体
        /// </summary>
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();

        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; }
        public GameObject gameObject { get { return this; } }

        internal bool activeInHierarchy {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name) {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public void SetActive(bool value) {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// 自身及所有子孙物体上的 T 组件，按层级顺序
        /// </summary>
        public T[] GetComponentsInChildren<T>() where T : Component {
            List<T> found = components.OfType<T>().ToList();
            foreach (Transform child in transform.children) {
                found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            }
            return found.ToArray();
        }

        /// <summary>
        /// 自身的 T 组件，没有则依次找父物体
        /// </summary>
        public T GetComponentInParent<T>() where T : Component {
            T component = GetComponent<T>();
            return component != null || transform.parent == null ? component : transform.parent.gameObject.GetComponentInParent<T>();
        }

        /// <summary>
        /// 已载入场景中名为 name 的激活物体
        /// </summary>
        public static GameObject Find(string name) {
            // Names are compared whole here, while Unity treats a name containing '/' as a path
            // through the hierarchy.
            return scene.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component {
        internal List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Transform parent {
            get { return parentTransform; }
            set {
                if (parentTransform != null) {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null) {
                    value.children.Add(this);
                }
            }
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class Coroutine {
    }

    public class WaitForSeconds {
        public WaitForSeconds(float seconds) {
        }
    }

    public class WaitForEndOfFrame {
    }

    public class MonoBehaviour : Component {
        /// <summary>
        /// 按方法名启动协程（私有方法也可）
        /// </summary>
        public Coroutine StartCoroutine(string methodName) {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return StartCoroutine((IEnumerator)method.Invoke(this, null));
        }

        /// <summary>
        /// 协程当即跑完：它所等待的（秒数、帧尾、WWW、另一个协程）都已经发生
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) {
            // Unlike Unity, which resumes a coroutine over later frames, this stub runs it to the
            // end at once and ignores what it yields, so a yielded bare IEnumerator is never run.
            while (routine.MoveNext()) {
            }
            return new Coroutine();
        }
    }

    public enum TextureFormat { RGB24 }

    public struct Rect {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public class Texture : Object {
    }

    /// <summary>
    /// RGB 像素贴图
    /// </summary>
    public class Texture2D : Texture {
        public int width, height;
        internal byte[] pixels;

        public Texture2D(int width, int height, TextureFormat format, bool mipmap) {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 3];
        }

        /// <summary>
        /// 复制屏幕：渲染器不在这里，画面是空白（黑）的
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) {
            for (int y = 0; y < (int)source.height; y++) {
                Array.Clear(pixels, ((destY + y) * width + destX) * 3, (int)source.width * 3);
            }
        }

        /// <summary>
        /// 上传到显卡：这里没有显卡
        /// </summary>
        public void Apply() {
        }

        public byte[] EncodeToJPG() {
            using (MemoryStream stream = new MemoryStream()) {
                new ImageWriter().WriteJpg(pixels, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlue, stream, 75);
                return stream.ToArray();
            }
        }
    }

    /// <summary>
    /// 读取 file:// 地址所指的图片
    /// </summary>
    public class WWW : IDisposable {
        public Texture2D texture { get; private set; }

        public WWW(string url) {
            string path = url.Substring("file://".Length);
            ImageResult image = ImageResult.FromMemory(File.ReadAllBytes(path), StbImageSharp.ColorComponents.RedGreenBlue);
            texture = new Texture2D(image.Width, image.Height, TextureFormat.RGB24, false);
            texture.name = Path.GetFileName(path);
            texture.pixels = image.Data;
        }

        public void Dispose() {
        }
    }

    public static class Application {
        /// <summary>
        /// 环境变量 UNITY_PERSISTENT_DATA_PATH 所指的文件夹
        /// </summary>
        public static string persistentDataPath {
            // An unset variable gives null, where Unity gives a per-app data folder.
            get { return Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH"); }
        }

        public static string loadedLevelName { get; private set; }

        /// <summary>
        /// 卸载当前场景，载入名为 name 的关卡
        /// </summary>
        public static void LoadLevel(string name) {
            // Unity builds the level's saved objects and finishes loading in a later frame; this
            // stub only empties the scene at once and creates nothing.
            GameObject.scene.Clear();
            loadedLevelName = name;
        }
    }

    public static class Screen {
        /// <summary>
        /// Fixed sizes, whatever the display.
        /// </summary>
        public static int width { get { return 640; } }
        public static int height { get { return 960; } }
    }

    public enum KeyCode { Escape }

    public static class Input {
        /// <summary>
        /// 本帧按下的键（由宿主设置）
        /// </summary>
        public static KeyCode? keyDown;

        public static bool GetKeyDown(KeyCode key) {
            return keyDown == key;
        }
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine("Debug.Log: " + message);
        }
    }
}
