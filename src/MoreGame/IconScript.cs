/*
 * Rotates a promoted-app icon on a UI RawImage through its material's "_ToTex" and "_Progress"
 * properties, and reports each show and click to PromoteManager. Nothing rotates until SetAction
 * supplies a provider of the next DisplayModel. Update then calls it every few seconds. The model
 * last shown is kept so that a click reports the icon on screen.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace MoreGame
{
    public class IconScript : MonoBehaviour
    {
        private RawImage _rawImage;
        private RawImage mRawImage
        {
            get
            {
                if (_rawImage == null)
                {
                    _rawImage = GetComponent<RawImage>();
                }
                return _rawImage;
            }
        }

        public Image newIcon;
        private Func<DisplayModel> mGetTextureAction;
        /// <summary>
        /// This starts above INTERVAL, so the first Update swaps at once instead of waiting three
        /// seconds.
        /// </summary>
        private float mTimer = 11;
        const int INTERVAL = 3;
        public void SetAction(Func<DisplayModel> action, Texture2D defaultIcon)
        {
            mGetTextureAction = action;
            mRawImage.texture = defaultIcon;
        }

        public void OnClicked()
        {
            // Nothing is reported when no action is set or no app has been shown: asking the action
            // again would give the next app, not the one on screen.
            if (mGetTextureAction != null)
            {
                DisplayModel displayModel = mShownModel;
                if (displayModel == null) return;
                MonoSingleton<PromoteManager>.Instance.ReportAd(displayModel.packageName, "click", displayModel.textureId, "moregame", "moregame_butt_main_entry", "moregame_1");
            }
        }
        private Material mMat;
        private DisplayModel mShownModel;
        Texture2D targetTex;
        private float mProgress;
        void ChangeTexture()
        {
            if (mGetTextureAction != null)
            {
                DisplayModel displayModel = mGetTextureAction();
                if (displayModel == null) return;
                targetTex = displayModel.icon;
                // The material is fetched once and cached.
                if (mMat == null) mMat = mRawImage.material;
                if (!targetTex) return;
                mProgress = 0;
                // The previous target becomes the RawImage's texture and the new icon goes into
                // _ToTex, with progress restarted at 0. If _ToTex is empty, it returns without
                // swapping or reporting, though mProgress is already reset.
                var fromTex = mMat.GetTexture("_ToTex");
                if (!fromTex) return;
                mRawImage.texture = fromTex;
                mMat.SetTexture("_ToTex", targetTex);

                MonoSingleton<PromoteManager>.Instance.ReportAd(displayModel.packageName, "show", displayModel.textureId, "moregame", "moregame_butt_main_entry", "moregame_1");
                mShownModel = displayModel;
                newIcon.gameObject.SetActive(displayModel.isNew);
            }
        }

        private void Update()
        {
            // At 60 fps this fires on the first frame past 3 seconds, about 3.02 s.
            if (mTimer > INTERVAL)
            {
                mTimer = 0;
                ChangeTexture();
            }
            if (mMat) mMat.SetFloat("_Progress", mProgress);
            // Progress counts seconds since the last swap and is never clamped.
            if (targetTex) mProgress += Time.deltaTime;
            mTimer += Time.deltaTime;
        }
    }
}
