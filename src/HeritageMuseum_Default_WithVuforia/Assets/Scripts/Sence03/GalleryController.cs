/*
 * Shows the locally stored photos in a paged grid of nine thumbnails, opens any of them in a
 * full-size preview, and lets the user delete one or capture the preview screen with a watermark
 * for saving or sharing. Start chooses between the empty state and loading. GetPhotosFromLocal
 * reads every stored photo into the photos list, and only after that does RegisterStartEvent look
 * up the UI, work out the page count and hook up the click handlers, so the paging and preview
 * code assume photos is filled. The grid, the preview buttons and the Escape handler in Update
 * share the paging state (pageCurrent, pageCount) and the preview index (currentPhotoViewIndex),
 * and they redraw through CalcPageCount and RefreshGallery.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BrileVel.Entity;
using BrileVel.Configuration;
using BrileVel.Utility;
using BrileVel.Service;
using System.IO;

public class GalleryController : MonoBehaviour {
		/// <summary>
		/// Shown only while GeneratShotImg captures the screen, so the watermark appears in the
		/// saved image and is hidden again right after.
		/// </summary>
		public GameObject waterMark;
		/// <summary>
		/// Hidden during the capture so they are left out of the saved image, then shown again once
		/// the pixels are read.
		/// </summary>
		public GameObject[] prevewObjs;

		#region
    /// <summary>
    /// 载入的相片
    /// </summary>
    private ArrayList photos;

    /// <summary>
    /// 容纳相片的容器
    /// </summary>
    private UITexture[] photoContainers;
    /// <summary>
    /// 预览时的相片序号
    /// </summary>
    private int currentPhotoViewIndex;
    /// <summary>
    /// Total pages, recomputed from photos.Count by CalcPageCount; it is 0 when there are no
    /// photos.
    /// </summary>
    private int pageCount = 1;
    /// <summary>
    /// 1-based page shown in the grid; NextPage and PrevPage change it themselves before redrawing.
    /// </summary>
    public int pageCurrent = 1;
    /// <summary>
    /// Thumbnails per page; RefreshGallery writes this many containers in order, so the grid needs
    /// at least this many UITexture children.
    /// </summary>
    private int pageSize = 9;
    #endregion

    #region 相册UI
    //Gallery
    //Page Bottom
    private UILabel galleryPageNumbers;
    private UIButton galleryPrevBtn;
    private UIButton galleryNextBtn;
    private GameObject galleryContainter;

    //photo view
    private GameObject photoViewCloseBtn;
    private GameObject photoViewPanel;
    private GameObject photoViewShot;
    private GameObject photoViewRemoveBtn;
    private GameObject photoViewNextBtn;
    private GameObject photoViewPrevBtn;
    private GameObject photoViewPageNumber;
    private GameObject photoViewShareBtn;
    //share panel
    private GameObject photoViewSharePanel;
    private GameObject photoViewShareSaveToAlbumBtn;
    /// <summary>
    /// Its UITexture's mainTexture fills grid slots that have no photo.
    /// </summary>
    private GameObject photoKongBaiTexture;
    //share platform btn
    private GameObject photoViewShareToQQ;
    private GameObject photoViewShareToWeiXin;
    private GameObject photoViewShareToWeiXinCircle;
    private GameObject photoViewShareToSina;
    private GameObject photoViewShareToEmail;
    private GameObject photoViewShareToSMS;
    #endregion

    /// <summary>
    /// 相片的数量
    /// </summary>
    private int photoCount;

    //相册提示盒子
    GameObject box_Gallery;
    GameObject box_NoPhotos;

    //截屏路径
    private string sharepath;
    //分享图片
    Texture2D shareTex;
    //截屏提示计数
    int shotTipsShowCount;

    /// <summary>
    /// GeneratShotImg writes each capture to this one file, replacing the previous one.
    /// </summary>
    void Awake() {
        //更新路径信息
        sharepath = Application.persistentDataPath + "/shareshot.jpg";
    }

    IEnumerator Start() {
        //获取提示盒子
        box_Gallery = GameObject.Find("Sprite_Box_Gallery");
        box_NoPhotos = GameObject.Find("Sprite_Box_NoPhotos");

        //判断是否存在相片
        if (GalleryUtils.PhotoCount() > 0) {
            //显示等待界面
            UILoading.ShowTitle(string.Empty);
            //加载相片
            StartCoroutine("GetPhotosFromLocal");
            // Start only waits a zero-second step here; loading continues in GetPhotosFromLocal,
            // which closes the loading screen itself.
            yield return new WaitForSeconds(0f);
        }
        else {
            // With no photos RegisterStartEvent never runs, so the UI references stay null and
            // Escape in Update goes straight to the menu.
            NoPhotos();
        }

        // Subscribed in both branches, so ImageSaved runs for each save event whether or not
        // photos were found.
        ScreenshotManager.ImageFinishedSaving += ImageSaved;
    }


    /// <summary>
    /// 无相片时的初始化
    /// </summary>
    void NoPhotos() {
        box_Gallery.SetActive(false);
        // The empty-state box is shown by giving it full scale.
        box_NoPhotos.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    /// <summary>
    /// 图片已经保存提示
    /// </summary>
    void ImageSaved() {
        if (shotTipsShowCount < 0) {
            MsgBox.ShowMsg(
    BrileVel.Entity.MsgBoxType.onebutton,
    1,
    "信息提示",
    "您的创意合影已经保存到您的手机相册！您可以到您的相册选择您的创意合影分享到微信或微博！", null, null);
        }

        // Counts every save event received, whether or not the message was shown.
        shotTipsShowCount++;
    }

    /// <summary>
    /// 当前相册页码信息
    /// </summary>
    /// <param name="page_current"></param>
    /// <param name="page_count"></param>
    private void SetPageNumbers(int page_current, int page_count) {
        // The label is set only in FindUI, so calls made before it are ignored.
        if (galleryPageNumbers != null) {
            galleryPageNumbers.text = string.Format("{0}/{1}", page_current, page_count);
        }
    }

    private void SetPageBtnState() {
        // Prev is enabled from page 2 on and Next until the last page; with pageCount 0 both are
        // disabled.
        galleryPrevBtn.isEnabled = pageCurrent > 1 ? true : false;
        galleryNextBtn.isEnabled = pageCurrent < pageCount ? true : false;
    }


    /// <summary>
    /// Ceiling division: 10 photos give (10+8)/9 = 2 pages, 9 give 1, 0 give 0. Only a current page
    /// above 1 is clamped to pageCount, so page 1 stays as it is even when pageCount is 0.
    /// </summary>
    private void CalcPageCount() {
        //计算总页数
        pageCount = (photos.Count + pageSize - 1) / pageSize;
        if (pageCurrent > pageCount && pageCurrent > 1) {
            pageCurrent = pageCount;
        }
    }


    #region 导航相关

    /// <summary>
    /// Advances pageCurrent before redrawing; on the last page it redraws the same page, and
    /// PrevPage does the same on page 1.
    /// </summary>
    public void NextPage() {
        RefreshGallery(pageCurrent < pageCount ? ++pageCurrent : pageCurrent);
    }

    public void PrevPage() {
        RefreshGallery(pageCurrent > 1 ? --pageCurrent : pageCurrent);
    }

    #endregion


    /// <summary>
    /// 查找相关UI
    /// </summary>
    private void FindUI() {
        //Find
        galleryContainter = GameObject.Find("Gallery_PhotoContainers");

        //gallery page bottom control
        galleryPrevBtn = GameObject.Find("Gallery_PagePrev").GetComponent<UIButton>();
        galleryNextBtn = GameObject.Find("Gallery_PageNext").GetComponent<UIButton>();
        galleryPageNumbers = GameObject.Find("Gallery_PageNumbers").GetComponent<UILabel>();

        photoViewCloseBtn = GameObject.Find("PhotoView_CloseBtn");
        photoViewRemoveBtn = GameObject.Find("PhotoView_RemoveBtn");
        photoViewNextBtn = GameObject.Find("PhotoView_NextBtn");
        photoViewPrevBtn = GameObject.Find("PhotoView_PrevBtn");
        photoViewShareBtn = GameObject.Find("PhotoView_ShareBtn");

        //子分享界面
        photoViewSharePanel = GameObject.Find("PhotoView_SharePanel");
        photoViewShareSaveToAlbumBtn = GameObject.Find("PhotoView_ShareSaveToAlbumBtn");
        //分享平台提示
        photoViewShareToQQ = GameObject.Find("PhotoView_ShareToQQ");
        photoViewShareToWeiXin = GameObject.Find("PhotoView_ShareToWeiXin");
        photoViewShareToWeiXinCircle = GameObject.Find("PhotoView_ShareToWeiXinCircle");
        photoViewShareToSina = GameObject.Find("PhotoView_ShareToSina");
        photoViewShareToEmail = GameObject.Find("PhotoView_ShareToEmail");
        photoViewShareToSMS = GameObject.Find("PhotoView_ShareToSMS");

        photoViewPageNumber = GameObject.Find("PhotoView_PageNumber");
        photoViewPanel = GameObject.Find("Panel_PhotoViewContainer");
        photoViewShot = GameObject.Find("PhotoView_Shot");

        photoKongBaiTexture = GameObject.Find("KongBai_Texture");

        photoViewPanel.SetActive(false);
        photoViewPanel.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    /// <summary>
    /// 所有动作事件注册
    /// </summary>
    private void RegisterStartEvent() {
        // FindUI must run first, because every reference used below, including the container
        // parent, comes from it.
        FindUI();

        //计算页数
        CalcPageCount();

        SetPageNumbers(pageCurrent, pageCount);

        //容器中的相片
        photoContainers = galleryContainter.GetComponentsInChildren<UITexture>();

        // All grid slots share one handler; PhotoContainerClick tells them apart by the object's
        // name.
        foreach (var photoContainer in photoContainers) {
            UIEventListener.Get(photoContainer.gameObject).onClick += PhotoContainerClick;
        }

        UIEventListener.Get(photoViewCloseBtn).onClick += PhotoViewClose;
        UIEventListener.Get(photoViewRemoveBtn).onClick += PhotoViewRemovePhoto;
        UIEventListener.Get(photoViewPrevBtn).onClick += PhotoViewPrev;
        UIEventListener.Get(photoViewNextBtn).onClick += PhotoViewNext;
        UIEventListener.Get(photoViewShareBtn).onClick += PhotoViewSharePhoto;

        //分享平台注册
        UIEventListener.Get(photoViewShareSaveToAlbumBtn).onClick += PhotoViewSaveToPhoneAlbum;
        // All six platform buttons start the same capture, and the clicked button is not looked
        // at.
        UIEventListener.Get(photoViewShareToQQ).onClick += PhotoViewShareToPlatform;
        UIEventListener.Get(photoViewShareToWeiXin).onClick += PhotoViewShareToPlatform;
        UIEventListener.Get(photoViewShareToWeiXinCircle).onClick += PhotoViewShareToPlatform;
        UIEventListener.Get(photoViewShareToSina).onClick += PhotoViewShareToPlatform;
        UIEventListener.Get(photoViewShareToEmail).onClick += PhotoViewShareToPlatform;
        UIEventListener.Get(photoViewShareToSMS).onClick += PhotoViewShareToPlatform;

        // Draws pageCurrent once all the handlers are wired.
        RefreshGallery(pageCurrent);
    }

    /// <summary>
    /// 从本地载入相片
    /// </summary>
    IEnumerator GetPhotosFromLocal() {

        #region 本地读取

        // Rebuilt from scratch in the order of the comma-separated name list; blank entries, such
        // as one after a trailing comma, are skipped.
        photos = new ArrayList();
        foreach (var photoName in GalleryUtils.GetPhotoNames().Split(',')) {
            if (photoName.Trim() == string.Empty) {
                continue;
            }

            // Each file is read through WWW with a file URL and awaited one at a time, so photos
            // keeps the list order.
            using (WWW www = new WWW("file:///" + GalleryUtils.GetPhotoPath(photoName))) {
                yield return www;
                photos.Add(www.texture);

            }
        }

        #endregion



        //程序延时
        yield return new WaitForSeconds(0f);

        // Registration has to wait for loading because CalcPageCount and RefreshGallery read
        // photos.
        RegisterStartEvent();

        UILoading.Close();

    }



    /// <summary>
    /// 预览相片
    /// </summary>
    /// <param name="button"></param>
    public void PhotoContainerClick(GameObject button)
    {
        // Slot names are expected as Photo_N with N starting at 1. For example, Photo_3 on page 2
        // gives 9 * 1 + 2 = 11. Blank slots on the last page give an index past the end, so no
        // preview opens.
        currentPhotoViewIndex = (pageSize) * (pageCurrent - 1) + (TypeParse.StrToInt(button.name.Replace("Photo_", string.Empty), 0) - 1);
        if (photos != null && currentPhotoViewIndex < photos.Count) {
            PhotoViewShow();
        }

        Debug.Log("PhotoContainerClick:" + (currentPhotoViewIndex < photos.Count).ToString());
    }

    /// <summary>
    /// 显示预览动作
    /// </summary>
    private void PhotoViewShow() {
        // Guards every caller: an empty list or an out-of-range index leaves the preview
        // unchanged.
        if (photos == null || photos.Count <= 0 || currentPhotoViewIndex < 0 || currentPhotoViewIndex >= photos.Count) {
            return;
        }
        else {
            photoViewShot.GetComponent<UITexture>().mainTexture = (Texture2D)photos[currentPhotoViewIndex];
            PhotoViewPageSetNumber();
            photoViewPanel.SetActive(true);

        }

    }

    /// <summary>
    /// 当前预览相片的页码
    /// </summary>
    private void PhotoViewPageSetNumber() {
        if (photoViewPageNumber != null) {
            // Shows a 1-based position among all photos; index 0 of 5 shows as 1/5.
            photoViewPageNumber.GetComponent<UILabel>().text = string.Format("{0}/{1}", currentPhotoViewIndex + 1, photos.Count);
        }
    }

    /// <summary>
    /// 下一张
    /// </summary>
    /// <param name="button"></param>
    private void PhotoViewNext(GameObject button) {
        // Wraps around: from the last photo, for example index 4 of 5, it goes back to 0.
        if (currentPhotoViewIndex + 1 < photos.Count) {
            currentPhotoViewIndex++;
        }
        else {
            currentPhotoViewIndex = 0;
        }
        PhotoViewShow();

    }

    /// <summary>
    /// 上一章
    /// </summary>
    /// <param name="button"></param>
    private void PhotoViewPrev(GameObject button) {
        if (currentPhotoViewIndex > 0) {
            currentPhotoViewIndex--;
        }
        else {
            // From the first photo it wraps to the last; with no photos this gives -1, which
            // PhotoViewShow rejects.
            currentPhotoViewIndex = photos.Count - 1;
        }
        PhotoViewShow();
    }

    /// <summary>
    /// 关闭预览    
    /// </summary>
    /// <param name="button"></param>
    private void PhotoViewClose(GameObject button) {
        //如果删除了当前页，就退回到上一页
        CalcPageCount();
        // The grid still holds textures that may have been deleted in the preview, so it is
        // redrawn on close.
        RefreshGallery(pageCurrent);
        photoViewPanel.SetActive(false);
        // The share panel is hidden through alpha rather than deactivated, so PhotoViewSharePhoto
        // can toggle it back.
        photoViewSharePanel.GetComponent<UIPanel>().alpha = 0;
    }

    /// <summary>
    /// 删除当前预览相片
    /// </summary>
    /// <param name="button"></param>
    private void PhotoViewRemovePhoto(GameObject button) {
        // Removes by the same index from storage and from photos, so both must hold the photos in
        // the same order.
        GalleryUtils.RemovePhotoAtIndex(currentPhotoViewIndex);
        photos.RemoveAt(currentPhotoViewIndex);

        // For example, deleting index 2 of 3 leaves 2 photos, so the index steps back to 1.
        // Deleting the only photo shows the empty state and closes the preview, which recomputes
        // pages to 0.
        if (photos.Count >= 1) {
            if (currentPhotoViewIndex >= photos.Count) {  //如果下标溢出就前移
                currentPhotoViewIndex--;
            }
            PhotoViewShow();
        }
        else {
            Debug.Log("PhotoViewRemovePhoto:" + photos.Count);
            NoPhotos();
            PhotoViewClose(null);
        }


    }

    /// <summary>
    /// 分享当前预览相片
    /// </summary>
    /// <param name="button"></param>
    private void PhotoViewSharePhoto(GameObject button) {
        // Toggles visibility through alpha; any alpha other than exactly 1 becomes 1.
        photoViewSharePanel.GetComponent<UIPanel>().alpha = photoViewSharePanel.GetComponent<UIPanel>().alpha == 1 ? 0 : 1;
    }

    /// <summary>
    /// 保存到相册
    /// </summary>
    /// <param name="button"></param>
    private void PhotoViewSaveToPhoneAlbum(GameObject button) {
        StartCoroutine("PhotoViewSaveToPhoneAlbum_");

    }
    /// <summary>
    /// 保存到相册
    /// </summary>
    /// <returns></returns>
    private IEnumerator PhotoViewSaveToPhoneAlbum_() {
        // Waits for the capture to finish so that shareTex holds the new image before it is passed
        // to SaveTexture.
        yield return StartCoroutine("GeneratShotImg");

        StartCoroutine(ScreenshotManager.SaveTexture(shareTex, "ColorMagic", "ColorMagic", true));
    }
    private IEnumerator GeneratShotImg() {
        // Watermark on and preview controls off, for the captured frame only.
        waterMark.SetActive(true);
        foreach (GameObject obj in prevewObjs) {
            obj.SetActive(false);
        }
        //等待渲染截取
        yield return new WaitForEndOfFrame();

        // Runs after WaitForEndOfFrame, so ReadPixels copies the whole screen as rendered with the
        // watermark into a new RGB24 texture without mipmaps.
        int width = Screen.width;
        int height = Screen.height;
        shareTex = new Texture2D(width, height, TextureFormat.RGB24, false);
        shareTex.ReadPixels(new Rect(0, 0, width, height), 0, 0, false);
        // Apply stores the read pixels in the texture before they are encoded to JPG and written
        // to sharepath.
        shareTex.Apply();

        File.WriteAllBytes(sharepath, shareTex.EncodeToJPG());
        waterMark.SetActive(false);
        foreach (GameObject obj in prevewObjs) {
            obj.SetActive(true);
        }
    }

    /// <summary>
    /// 分享到平台
    /// </summary>
    /// <param name="button"></param>
    private void PhotoViewShareToPlatform(GameObject button) {
        StartCoroutine("PhotoViewShareToPlatform_");
    }

    /// <summary>
    /// 分享到平台
    /// </summary>
    private IEnumerator PhotoViewShareToPlatform_() {
        // Produces the captured texture and the JPG at sharepath.
        yield return StartCoroutine("GeneratShotImg");
    }


    /// <summary>
    /// A page of 0 or less falls back to pageCurrent. Page p covers photo indexes 9(p-1) to 9p-1.
    /// </summary>
    private void RefreshGallery(int page_current) {
        Debug.Log("photo count:" + photoCount);
        if (page_current <= 0) {
            page_current = pageCurrent;
        }

        int pageScope = pageSize * (page_current - 1), photoContainerIndex = 0;
        Debug.Log(string.Format("RefreshGallery:photocount:{0}", photos.Count));
        for (int i = pageSize * (page_current - 1); i < pageScope + pageSize; i++) {
            // For example, page 2 with 10 photos puts photo 9 in the first slot and the blank
            // texture in the other eight, so thumbnails from an earlier page don't stay on screen.
            photoContainers[photoContainerIndex].mainTexture = photos != null && i < photos.Count ? (Texture2D)photos[i] : photoKongBaiTexture.GetComponent<UITexture>().mainTexture;
            ++photoContainerIndex;
        }

        SetPageNumbers(page_current, pageCount);
        SetPageBtnState();
    }

    /// <summary>
    /// 删除相片
    /// </summary>
    /// <param name="photo_index"></param>
    private void RemovePhoto(int photo_index) {
        // Removes from the in-memory list only, unlike PhotoViewRemovePhoto, then redraws with
        // clamped paging.
        photos.RemoveAt(photo_index);
        CalcPageCount();
        RefreshGallery(pageCurrent);
    }


    void Update() {
        // Escape repeats the close-button steps while the preview is open; otherwise it leaves the
        // scene through the CommonController on the object named SenceController.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            //if预览打开；则关闭
            if (photoViewPanel != null && photoViewPanel.activeSelf) {
                //如果删除了当前页，就退回到上一页
                CalcPageCount();
                RefreshGallery(pageCurrent);


                photoViewPanel.SetActive(false);
                photoViewSharePanel.GetComponent<UIPanel>().alpha = 0;
            }
            else {
                //跳转菜单，不保存最后页
                GameObject.Find("SenceController").GetComponent<CommonController>().GoMenuSence();

            }
        }
    }
}
