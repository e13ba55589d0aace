// Stand-in for the ScreenshotManager plug-in, which saves an image into the phone's photo album
// and can't be had here: the album is a folder of that name under Application.persistentDataPath.
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public static class ScreenshotManager {
    public static event Action ImageFinishedSaving;

    /// <summary>
    /// 把贴图作为一张新的 JPEG 存入相册 albumName
    /// </summary>
    public static IEnumerator SaveTexture(Texture2D texture, string fileName, string albumName, bool callback) {
        yield return new WaitForEndOfFrame();

        string album = Path.Combine(Application.persistentDataPath, albumName);
        Directory.CreateDirectory(album);
        File.WriteAllBytes(Path.Combine(album, fileName + "_" + DateTime.Now.Ticks + ".jpg"), texture.EncodeToJPG());

        if (callback && ImageFinishedSaving != null) {
            ImageFinishedSaving();
        }
    }
}
