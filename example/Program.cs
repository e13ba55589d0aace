/*
 * Builds the scene, runs one frame so its scripts have had Awake and Start, and prints the state.
 * Then each line read from standard input, until end of input, goes to the host; any error is
 * printed, and the state is printed again.
 */
using System;
using UnityEngine;

/// <summary>
/// 示例：搭建场景，逐帧执行输入的命令，并打印画面
/// </summary>
public static class Program {
    public static void Main() {
        Scene scene = Scene.Load();
        Host host = new Host();
        host.Frame();
        Print(scene);
        string line;
        while ((line = Console.ReadLine()) != null) {
            string error = host.Step(line);
            if (error != null) {
                Console.WriteLine(error);
            }
            Print(scene);
        }
    }

    static void Print(Scene s) {
        Console.WriteLine("== level " + Application.loadedLevelName);
        // Once a script loads another level, the scene's objects are no longer in the loaded
        // scene, and only this header is printed.
        if (Application.loadedLevelName != "Sence03") {
            return;
        }
        Console.WriteLine("gallery: " + Shows(s.boxGallery.activeSelf) + ", page " + s.pageNumbers.text + ", prev " + Enabled(s.pagePrev) + ", next " + Enabled(s.pageNext));
        Console.WriteLine("thumbnails: " + string.Join(" ", Array.ConvertAll(s.thumbnails, t => t.mainTexture == null ? "-" : t.mainTexture.name)));
        // Hidden is judged by a zero x scale, the way Scene hides these objects while leaving them
        // findable by name.
        Console.WriteLine("no-photos box: " + Shows(s.boxNoPhotos.transform.localScale.x > 0));
        Console.WriteLine("preview: " + (s.photoView.activeSelf && s.photoView.transform.localScale.x > 0 ? s.photoViewShot.mainTexture.name + " " + s.photoViewPageNumber.text : "hidden") + ", share panel alpha " + s.sharePanel.alpha);
        Console.WriteLine("loading: " + Shows(s.loading.alpha > 0));
        Console.WriteLine("artifact: " + s.language.LanguageCNBT.text + " | " + s.language.LanguageENBT.text);
        // Only the first line of each description is shown.
        Console.WriteLine("  " + s.language.LanguageCNWB.text.Split('\n')[0] + " | " + s.language.LanguageENWB.text.Split('\n')[0]);
    }

    static string Shows(bool shows) {
        return shows ? "shows" : "hidden";
    }

    static string Enabled(UIButton button) {
        return button.isEnabled ? "on" : "off";
    }
}
