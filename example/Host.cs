/*
 * Runs the loaded scene's scripts one frame at a time in the engine's place. Step splits a line
 * into a command and an argument and applies it: a click through the object's UIEventListener, a
 * key held in Input.keyDown, or a TRACKED status sent to ImageTarget_n. It then always runs one
 * Frame. Frame calls Awake and then Start once for each behaviour not yet in started, calls Update
 * on all of them, and then clears the key, so a key stays down for exactly one frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Vuforia;

/// <summary>
/// 代替 Unity：逐帧调用已载入场景中脚本的 Awake、Start、Update，送达点击、按键和识别
/// </summary>
public class Host {
    /// <summary>
    /// Behaviours that have had Awake and Start; entries are never removed.
    /// </summary>
    private HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

    /// <summary>
    /// 执行一条命令，再走一帧；命令不对时返回原因，什么也不改
    /// </summary>
    public string Step(string line) {
        string[] words = line.Trim().Split(' ');
        // The line must be exactly two words separated by one space. "click Gallery_PageNext"
        // passes, while "click" alone gives one word and a doubled space gives three, so both
        // return an error.
        string error = words.Length != 2 ? "unknown command: " + line : Command(words[0], words[1]);
        Frame();
        return error;
    }

    private string Command(string command, string arg) {
        switch (command) {
            case "click":
                GameObject go = GameObject.Find(arg);
                UIEventListener listener = go != null ? go.GetComponent<UIEventListener>() : null;
                if (listener == null || listener.onClick == null) {
                    return "nothing to click: " + arg;
                }
                listener.onClick(go);
                return null;
            case "key":
                KeyCode key;
                if (!Enum.TryParse(arg, out key)) {
                    return "unknown key: " + arg;
                }
                Input.keyDown = key;
                return null;
            case "track":
                GameObject target = GameObject.Find("ImageTarget_" + arg);
                if (target == null) {
                    return "no image target: " + arg;
                }
                target.GetComponent<TrackableBehaviour>().OnTrackerUpdate(TrackableBehaviour.Status.TRACKED);
                return null;
        }
        return "unknown command: " + command;
    }

    /// <summary>
    /// 一帧：新脚本先 Awake 再 Start（协程），然后每个脚本 Update
    /// </summary>
    public void Frame() {
        // The list is taken once, so objects created during this frame's calls wait for the next
        // frame.
        MonoBehaviour[] behaviours = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>();
        foreach (MonoBehaviour behaviour in behaviours) {
            if (!started.Contains(behaviour)) {
                Call(behaviour, "Awake");
            }
        }
        foreach (MonoBehaviour behaviour in behaviours) {
            if (started.Add(behaviour)) {
                Call(behaviour, "Start");
            }
        }
        foreach (MonoBehaviour behaviour in behaviours) {
            Call(behaviour, "Update");
        }
        Input.keyDown = null;
    }

    private static void Call(MonoBehaviour behaviour, string message) {
        MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        // Missing methods are skipped; a method that returns an IEnumerator, such as a coroutine
        // Start, is run through StartCoroutine.
        IEnumerator routine = method != null ? method.Invoke(behaviour, null) as IEnumerator : null;
        if (routine != null) {
            behaviour.StartCoroutine(routine);
        }
    }
}
