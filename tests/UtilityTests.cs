/*
 * Checks the number parser's fallback and the photo folder helpers, which work on the Photos
 * folder under the persistent data path.
 */
using System;
using System.IO;
using BrileVel.Utility;
using Xunit;

public class UtilityTests {
    [Fact]
    public void StrToIntFallsBackOnBadNumber() {
        Assert.Equal(7, TypeParse.StrToInt("7", 0));
        // Text that is not a whole number, including null, yields the given default.
        Assert.Equal(-1, TypeParse.StrToInt("7a", -1));
        Assert.Equal(-1, TypeParse.StrToInt(null, -1));
    }

    [Fact]
    public void PhotosAreListedInNameOrderAndRemovedByIndex() {
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dir);
        // Before the Photos folder exists, the count is zero.
        Assert.Equal(0, GalleryUtils.PhotoCount());

        Directory.CreateDirectory(dir + "/Photos");
        // The files are written out of order to show that the listing comes back sorted by name.
        foreach (string name in new[] { "c.jpg", "a.jpg", "d.jpg", "b.jpg" }) {
            File.WriteAllText(dir + "/Photos/" + name, name);
        }
        Assert.Equal("a.jpg,b.jpg,c.jpg,d.jpg", GalleryUtils.GetPhotoNames());
        // The index is zero-based, so 2 removes c.jpg.
        GalleryUtils.RemovePhotoAtIndex(2);
        Assert.Equal("a.jpg,b.jpg,d.jpg", GalleryUtils.GetPhotoNames());
        Assert.Equal(3, GalleryUtils.PhotoCount());
        Assert.Equal("b.jpg", File.ReadAllText(GalleryUtils.GetPhotoPath("b.jpg")));
    }
}
