/*
 * Drives the gallery and artifact scenes end to end through a Host and a Scene handle. The Host
 * takes text commands such as "click Gallery_PageNext", "key Escape" or "track 3". Each test calls
 * Open to build a temporary photo folder and load the scene, sends commands with Do, and then
 * reads back labels, textures and files. The tests run one at a time because they share an
 * environment variable, Current.TrackerObject and the loaded level.
 */
using System;
using System.IO;
using System.Linq;
using BrileVel.Configuration;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// 每个功能一个测试，经由示例的场景与宿主，如同用户输入命令
/// </summary>
public class JobTests {
    private string dir;
    private Host host = new Host();
    private Scene scene;

    /// <summary>
    /// Points the persistent data path at a new temp folder holding photoCount small JPEGs, then
    /// loads the scene; a second call starts over with a fresh folder.
    /// </summary>
    private void Open(int photoCount) {
        dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(dir + "/Photos");
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dir);
        for (int i = 1; i <= photoCount; i++) {
            // Zero-padded names, p01 to p10, keep name order the same as number order.
            File.WriteAllBytes(string.Format("{0}/Photos/p{1:00}.jpg", dir, i), new Texture2D(2, 2, TextureFormat.RGB24, false).EncodeToJPG());
        }
        scene = Scene.Load();
        host.Frame();
    }

    /// <summary>
    /// Step returns null when a command is handled; any other value fails the test at that line.
    /// </summary>
    private void Do(params string[] lines) {
        foreach (string line in lines) {
            Assert.Null(host.Step(line));
        }
    }

    private string Thumbnails() {
        return string.Join(" ", scene.thumbnails.Select(t => t.mainTexture.name));
    }

    private string Preview() {
        return scene.photoView.activeSelf ? scene.photoViewShot.mainTexture.name + " " + scene.photoViewPageNumber.text : "hidden";
    }

    [Fact]
    public void OpenFillsFirstPageOrShowsNoPhotos() {
        Open(10);
        // Ten photos at nine per page: page one holds p01 to p09 and the counter reads 1/2.
        Assert.Equal("p01.jpg p02.jpg p03.jpg p04.jpg p05.jpg p06.jpg p07.jpg p08.jpg p09.jpg", Thumbnails());
        Assert.Equal("1/2", scene.pageNumbers.text);
        Assert.Equal(0, scene.loading.alpha);
        Assert.Equal(0, scene.boxNoPhotos.transform.localScale.x);

        Open(0);
        Assert.False(scene.boxGallery.activeSelf);
        Assert.Equal(1, scene.boxNoPhotos.transform.localScale.x);
    }

    [Fact]
    public void PagesMoveAndRefill() {
        Open(10);
        Do("click Gallery_PageNext");
        // Page two holds only p10, its other eight slots show the blank texture, and Next is
        // disabled.
        Assert.Equal("p10.jpg blank blank blank blank blank blank blank blank", Thumbnails());
        Assert.Equal("2/2", scene.pageNumbers.text);
        Assert.True(scene.pagePrev.isEnabled);
        Assert.False(scene.pageNext.isEnabled);

        Do("click Gallery_PageNext", "click Gallery_PagePrev");
        Assert.Equal("1/2", scene.pageNumbers.text);
        Assert.StartsWith("p01.jpg", Thumbnails());
        Assert.False(scene.pagePrev.isEnabled);
        Assert.True(scene.pageNext.isEnabled);
    }

    [Fact]
    public void PreviewStepsAndWraps() {
        Open(10);
        Do("click Photo_2");
        Assert.Equal("p02.jpg 2/10", Preview());
        // Two steps back from p02 pass p01 and wrap to p10; Next from p10 wraps to p01.
        Do("click PhotoView_PrevBtn", "click PhotoView_PrevBtn");
        Assert.Equal("p10.jpg 10/10", Preview());
        Do("click PhotoView_NextBtn");
        Assert.Equal("p01.jpg 1/10", Preview());

        // Photo_1 on page two is p10; Photo_2 there is a blank slot, so the preview stays hidden.
        Do("click PhotoView_CloseBtn", "click Gallery_PageNext", "click Photo_1");
        Assert.Equal("p10.jpg 10/10", Preview());
        Do("click PhotoView_CloseBtn", "click Photo_2");
        Assert.Equal("hidden", Preview());
    }

    [Fact]
    public void DeleteRemovesFileAndShowsNeighbour() {
        Open(3);
        // Removing p02 of three shows p03 as 2/2; removing that last photo wraps to p01; removing
        // the only photo hides the preview and shows the no-photos box.
        Do("click Photo_2", "click PhotoView_RemoveBtn");
        Assert.False(File.Exists(dir + "/Photos/p02.jpg"));
        Assert.Equal("p03.jpg 2/2", Preview());
        Do("click PhotoView_RemoveBtn");
        Assert.Equal("p01.jpg 1/1", Preview());
        Do("click PhotoView_RemoveBtn");
        Assert.Empty(Directory.GetFiles(dir + "/Photos"));
        Assert.Equal("hidden", Preview());
        Assert.Equal(1, scene.boxNoPhotos.transform.localScale.x);
    }

    [Fact]
    public void CloseOrEscapeHidesPreviewAtAPageThatExists() {
        Open(10);
        // Deleting p10 from page two leaves nine photos on one page, so Escape closes the preview
        // and share panel, falls back to 1/1 and stays in Sence03.
        Do("click Gallery_PageNext", "click Photo_1", "click PhotoView_ShareBtn", "click PhotoView_RemoveBtn", "key Escape");
        Assert.Equal("hidden", Preview());
        Assert.Equal(0, scene.sharePanel.alpha);
        Assert.Equal("1/1", scene.pageNumbers.text);
        Assert.Equal("Sence03", Application.loadedLevelName);

        Do("click Photo_9", "click PhotoView_ShareBtn", "click PhotoView_CloseBtn");
        Assert.Equal("hidden", Preview());
        Assert.Equal(0, scene.sharePanel.alpha);
    }

    [Fact]
    public void ShareSavesShotAndAlbumImage() {
        Open(1);
        Do("click Photo_1", "click PhotoView_ShareBtn");
        Assert.Equal(1, scene.sharePanel.alpha);
        Do("click PhotoView_ShareSaveToAlbumBtn");
        // Exactly one album file exists; FF D8 is the JPEG start marker, and shareshot.jpg holds
        // the same bytes.
        byte[] album = File.ReadAllBytes(Directory.GetFiles(dir + "/ColorMagic").Single());
        Assert.Equal(new byte[] { 0xFF, 0xD8 }, album.Take(2));
        Assert.Equal(album, File.ReadAllBytes(dir + "/shareshot.jpg"));
        Assert.False(scene.waterMark.activeSelf);
        Assert.All(scene.prevewObjs, obj => Assert.True(obj.activeSelf));

        // Deleting the shot first shows that ShareToSMS writes it again.
        File.Delete(dir + "/shareshot.jpg");
        Do("click PhotoView_ShareToSMS");
        Assert.True(File.Exists(dir + "/shareshot.jpg"));
        Do("click PhotoView_ShareBtn");
        Assert.Equal(0, scene.sharePanel.alpha);
    }

    [Fact]
    public void EscapeWithoutPreviewGoesToMenu() {
        Open(1);
        Do("key Escape");
        Assert.Equal("Sence01", Application.loadedLevelName);
        Assert.Null(GameObject.Find("Sprite_Box_Gallery"));
    }

    [Fact]
    public void TrackedArtifactShowsInBothLanguages() {
        // The static field keeps its value between tests, so it is cleared first; until a target
        // is tracked, the English title shows a dash.
        Current.TrackerObject = null;
        Open(0);
        Assert.Equal("-", scene.language.LanguageENBT.text);
        Do("track 3");
        Assert.Equal("北齐·胡人舞俑", scene.language.LanguageCNBT.text);
        Assert.Equal("Figurine of an Old Dancing  Man from Northern China", scene.language.LanguageENBT.text);
        Do("track 10");
        Assert.Equal("西周·刖人守囿车", scene.language.LanguageCNBT.text);
        Assert.StartsWith("高9.1厘米", scene.language.LanguageCNWB.text);
        Assert.StartsWith("Height: 9.1cm", scene.language.LanguageENWB.text);
        Assert.Equal("Bronze Mini Wagon with Figurine and Animal Designs", scene.language.LanguageENBT.text);
    }
}
