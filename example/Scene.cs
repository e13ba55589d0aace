/*
 * Builds the object tree of level Sence03 in code and returns the pieces that the host and Program
 * use. Loading the level first empties the loaded scene, and each object joins it on creation,
 * under the given parent or at the root. Settings that would come from the inspector are assigned
 * here: the gallery's watermark and preview buttons, the page-button handlers, the description
 * labels and each image target's number. The no-photos box, preview, share panel, loading panel
 * and message box start hidden by zero scale or zero alpha.
 */
using System;
using UnityEngine;
using Vuforia;

/// <summary>
/// 相册场景 Sence03 的物体，按场景所存的样子搭建；检视面板里的设置也在这里
/// </summary>
public class Scene {
    public GalleryController gallery;
    public LanguageController language;
    public UITexture[] thumbnails = new UITexture[9];
    public UILabel pageNumbers, photoViewPageNumber;
    public UIButton pagePrev, pageNext;
    public GameObject boxGallery, boxNoPhotos, photoView, waterMark;
    public GameObject[] prevewObjs;
    public UITexture photoViewShot;
    public UIPanel sharePanel, loading;

    public static Scene Load() {
        // Must come first: it clears the scene list, which would drop any object made before it.
        Application.LoadLevel("Sence03");
        Scene s = new Scene();
        Add<CommonController>("SenceController", null);
        GameObject root = Add("UI Root", null);

        //相册
        s.boxGallery = Add("Sprite_Box_Gallery", root);
        GameObject containers = Add("Gallery_PhotoContainers", s.boxGallery);
        for (int i = 0; i < 9; i++) {
            // Index i holds Photo_(i+1), so thumbnails[0] is Photo_1.
            s.thumbnails[i] = Add<UITexture>("Photo_" + (i + 1), containers);
        }
        s.pagePrev = Add<UIButton>("Gallery_PagePrev", s.boxGallery);
        s.pageNext = Add<UIButton>("Gallery_PageNext", s.boxGallery);
        s.pageNumbers = Add<UILabel>("Gallery_PageNumbers", s.boxGallery);
        s.boxNoPhotos = Add("Sprite_Box_NoPhotos", root);
        // Zero scale hides the box but leaves it active, so GameObject.Find can still reach it;
        // SetActive(false) would not.
        s.boxNoPhotos.transform.localScale = new Vector3(0f, 0f, 0f);
        Add<UITexture>("KongBai_Texture", root).mainTexture = new Texture2D(1, 1, TextureFormat.RGB24, false) { name = "blank" };

        //预览
        s.photoView = Add("Panel_PhotoViewContainer", root);
        s.photoView.transform.localScale = new Vector3(0f, 0f, 0f);
        s.photoViewShot = Add<UITexture>("PhotoView_Shot", s.photoView);
        s.photoViewPageNumber = Add<UILabel>("PhotoView_PageNumber", s.photoView);
        // ConvertAll keeps this order, so prevewObjs[0] is the close button and prevewObjs[4] the
        // share button.
        s.prevewObjs = Array.ConvertAll(new[] { "PhotoView_CloseBtn", "PhotoView_RemoveBtn", "PhotoView_NextBtn", "PhotoView_PrevBtn", "PhotoView_ShareBtn" }, name => Add(name, s.photoView));
        s.waterMark = Add("PhotoView_WaterMark", s.photoView);
        // An inactive object cannot be found by name, so the gallery gets the watermark through
        // its field below.
        s.waterMark.SetActive(false);
        s.sharePanel = Add<UIPanel>("PhotoView_SharePanel", s.photoView);
        s.sharePanel.alpha = 0;
        foreach (string name in new[] { "PhotoView_ShareSaveToAlbumBtn", "PhotoView_ShareToQQ", "PhotoView_ShareToWeiXin", "PhotoView_ShareToWeiXinCircle", "PhotoView_ShareToSina", "PhotoView_ShareToEmail", "PhotoView_ShareToSMS" }) {
            Add(name, s.sharePanel.gameObject);
        }

        //等待界面与提示框
        s.loading = Add<UIPanel>("Panel_Loading", root);
        // UILoading and MsgBox find these panels by name and show them by setting alpha to 1.
        s.loading.alpha = 0;
        Add<UILabel>("Loading_Title", s.loading.gameObject);
        UIPanel msgBox = Add<UIPanel>("Panel_MsgBox", root);
        msgBox.alpha = 0;
        Add<UILabel>("MsgBox_Title", msgBox.gameObject);
        Add<UILabel>("MsgBox_Content", msgBox.gameObject);
        Add("MsgBox_OkBtn", msgBox.gameObject);

        s.gallery = Add<GalleryController>("GalleryController", root);
        s.gallery.waterMark = s.waterMark;
        s.gallery.prevewObjs = s.prevewObjs;
        // A host click on the page buttons invokes these handlers.
        UIEventListener.Get(s.pagePrev.gameObject).onClick = go => s.gallery.PrevPage();
        UIEventListener.Get(s.pageNext.gameObject).onClick = go => s.gallery.NextPage();

        //文物介绍与十个图片目标
        s.language = Add<LanguageController>("LanguageController", root);
        s.language.LanguageCNBT = Add<UILabel>("LanguageCNBT", s.language.gameObject);
        s.language.LanguageCNWB = Add<UILabel>("LanguageCNWB", s.language.gameObject);
        s.language.LanguageENBT = Add<UILabel>("LanguageENBT", s.language.gameObject);
        s.language.LanguageENWB = Add<UILabel>("LanguageENWB", s.language.gameObject);
        // Covers the four labels just added, so each reads "-" until a script writes it.
        foreach (UILabel label in s.language.gameObject.GetComponentsInChildren<UILabel>()) {
            label.text = "-";
        }
        for (int n = 1; n <= 10; n++) {
            GameObject target = Add("ImageTarget_" + n, null);
            target.AddComponent<TrackableBehaviour>();
            // Target n carries infoNum n, so "track 4" reaches the handler numbered 4.
            target.AddComponent<TrackableEventHandler_WithOFFCard>().infoNum = n;
        }
        return s;
    }

    static GameObject Add(string name, GameObject parent) {
        GameObject go = new GameObject(name);
        if (parent != null) {
            go.transform.parent = parent.transform;
        }
        return go;
    }

    /// <summary>
    /// T needs a public parameterless constructor because AddComponent creates it with new.
    /// </summary>
    static T Add<T>(string name, GameObject parent) where T : Component, new() {
        return Add(name, parent).AddComponent<T>();
    }
}
