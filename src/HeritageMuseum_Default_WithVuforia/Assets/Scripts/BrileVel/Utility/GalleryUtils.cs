/*
 * Lists, counts and deletes the saved photo files. Every call reads the folder again and sorts the
 * full paths ordinally, so an index or name stays valid only while the folder is unchanged. A
 * missing folder counts as no photos.
 */
using System;
using System.IO;
using UnityEngine;

namespace BrileVel.Utility {
    /// <summary>
    /// 应用保存的相片：persistentDataPath 下 Photos 文件夹中的文件，按文件名排序
    /// </summary>
    public static class GalleryUtils {
        private static string PhotoFolder() {
            return Application.persistentDataPath + "/Photos";
        }

        private static string[] PhotoFiles() {
            if (!Directory.Exists(PhotoFolder())) {
                return new string[0];
            }
            string[] files = Directory.GetFiles(PhotoFolder());
            // Ordinal order: "a10.jpg" sorts before "a2.jpg", and capitals before lower case.
            Array.Sort(files, StringComparer.Ordinal);
            return files;
        }

        /// <summary>
        /// 相片的数量
        /// </summary>
        public static int PhotoCount() {
            return PhotoFiles().Length;
        }

        /// <summary>
        /// 相片的文件名，以逗号分隔
        /// </summary>
        public static string GetPhotoNames() {
            // Names only, without the folder: two photos give "a.jpg,b.jpg".
            return string.Join(",", Array.ConvertAll(PhotoFiles(), Path.GetFileName));
        }

        public static string GetPhotoPath(string name) {
            return PhotoFolder() + "/" + name;
        }

        /// <summary>
        /// 删除第 index 张相片的文件
        /// </summary>
        public static void RemovePhotoAtIndex(int index) {
            // index counts in the sorted list; an index out of range, including any index when the
            // folder is missing, throws IndexOutOfRangeException.
            File.Delete(PhotoFiles()[index]);
        }
    }
}
