/*
 * Full-screen panel that shows a code image and offers two actions through the current Android
 * activity. The QQ button passes qqStr to the activity's PasteBoard method and shows a popup. The
 * save button writes the image's texture as a PNG into the camera folder on external storage, then
 * passes the file's path relative to DCIM to the activity's UpdataPic method. The texture is
 * captured once in OnAwake, so both actions depend on that setup having run.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 关注QQ面板
/// </summary>
public class AttentionQQPanel : AppModule {
        string tipStr = "保存成功";
        string qqStr = "100000001";

        Texture2D QQPicTexture2D;

        Button closeBtn;
        Button saveBtn;
        Button qqBtn;

        public AttentionQQPanel () {
            
        }

        /// <summary>
        /// Sizes the panel to the full UI resolution, binds the three buttons by their paths under
        /// "main", and keeps the texture behind the codeImg sprite for later saving.
        /// </summary>
        protected override void OnAwake () {
            base.OnAwake ();

            RectTransform rect = gameObject.GetComponent<RectTransform>();
            rect.sizeDelta = new Vector2 (UIUtil.WIDTH, UIUtil.HEIGHT);

            closeBtn = CommonUtil.GetComponent<Button> (transform, "main/closeBtn");
            saveBtn = CommonUtil.GetComponent<Button> (transform, "main/saveBtn");
            qqBtn = CommonUtil.GetComponent<Button> (transform, "main/qqBtn");

            EventTriggerListener.Get (closeBtn.gameObject).onClick = OnCloseBtnClick;
            EventTriggerListener.Get (saveBtn.gameObject).onClick = OnSaveBtnClick;
            EventTriggerListener.Get (qqBtn.gameObject).onClick = OnQQBtnClick;

            Image img = CommonUtil.GetComponent<Image> (transform, "main/codeImg");
            Sprite sprite = img.sprite;
            QQPicTexture2D = sprite.texture;
        }

        void OnCloseBtnClick (GameObject obj) {
            OnClose ();
        }

        /// <summary>
        /// Reaches the running activity through UnityPlayer.currentActivity; the copy itself is
        /// done by the activity's PasteBoard method, and the popup is shown right after that call
        /// returns.
        /// </summary>
        void OnQQBtnClick (GameObject obj) {
            AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
            jo.Call("PasteBoard",qqStr);
            PopManager.ShowSimpleItem ("复制QQ号成功", POP_TYPE.normal, 2);
        }

        /// <summary>
        /// The file is always written to the same name, so each save overwrites the previous one.
        /// </summary>
        void OnSaveBtnClick (GameObject obj) {
            string path = "/mnt/sdcard/DCIM/Camera";
            string saveName = "QQPic.png";
            // CreateDirectory builds any missing parent folders, so the write below does not fail
            // on a device that lacks the Camera folder.
            if (!System.IO.Directory.Exists (path)) {
                System.IO.Directory.CreateDirectory (path);
            }
            string saveFile = path + "/" + saveName;
            // With no texture nothing is written and no tip is shown, but the activity is still
            // told about the path below.
            if (QQPicTexture2D != null) {
                System.IO.File.WriteAllBytes (saveFile, QQPicTexture2D.EncodeToPNG ());

                PopManager.ShowSimpleItem (tipStr, POP_TYPE.normal, 2);
            }
            AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
            
            // The path is given relative to DCIM ("Camera/QQPic.png"), unlike the absolute path
            // used for writing.
            jo.Call ("UpdataPic", "Camera/"+saveName);
        }

        protected override void OnShow () {
            base.OnShow ();
        }

        protected override void OnHide () {
            base.OnHide ();
        }

        protected override void OnDestroy () {
           base.OnDestroy ();
        }
}
