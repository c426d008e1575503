/*
 * Shows a full-screen ad from an image downloaded during Initialize, using the interstitial URLs
 * in the sibling platform's info. The ad is available only after a download yields an image at
 * least 20 pixels each way; showing without one raises the fail event. The close button and the ad
 * itself both end in the close event, the latter after opening the target URL.
 */
using UnityEngine;
using System.Collections;

namespace FenbeTec
{
	public class PriledexNativeInterstitialSupport : InterstitialSupport
	{
		public NativeInterstitial interstitialPrefab;

		private string interstitialImageUrl;
		private string interstitialTargetUrl;

		private Sprite interstitialSprite;

		private NativeInterstitial interstitial;

		public override event System.Action OnInterstitialClose;
		public override event System.Action OnInterstitialFail;

		public override void Initialize()
		{
			interstitialImageUrl = GetComponent<BaseAdsPlatform>().PlatformInfo.InterstitialImageUrl;
			interstitialTargetUrl = GetComponent<BaseAdsPlatform>().PlatformInfo.InterstitialTargetUrl;
			StartCoroutine(DownloadAdsTexture());
		}

		public override bool IsAvailable()
		{
			return interstitialSprite != null;
		}

		public override void ShowInterstitial()
		{
			// When no sprite is available the fail event is raised directly.
			if (IsAvailable())
			{
				InstantiateInterstitial();
				interstitial.image.sprite = interstitialSprite;
			}
			else
			{
				if (OnInterstitialFail != null) OnInterstitialFail();
			}
		}

		/// <summary>
		/// Opens the target URL first and then reports the ad as closed, raising the same event as
		/// the close button.
		/// </summary>
		private void OnInterstitialClicked()
		{
			Application.OpenURL(interstitialTargetUrl);
			OnInterstitialClose();
		}

		private void OnCloseClicked()
		{
			OnInterstitialClose();
		}

		private IEnumerator DownloadAdsTexture()
		{
			WWW img = new WWW(interstitialImageUrl);
			yield return img;
			// Each read of img.texture makes a new texture, so it is read once.
			Texture2D texture = img.texture;
			if (string.IsNullOrEmpty(img.error) && !IsTextureTooSmall(texture))
			{
				interstitialSprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100.0f);
			}
		}

		/// <summary>
		/// Parents the new interstitial under the first Camera found and wires its two buttons.
		/// Each call makes a new instance and replaces the field.
		/// </summary>
		private void InstantiateInterstitial()
		{
			var mainCamera = FindObjectOfType<Camera>().transform;
			interstitial = Instantiate(interstitialPrefab).GetComponent<NativeInterstitial>();
			interstitial.GetComponent<RectTransform>().SetParent(mainCamera);
			interstitial.closeButton.onClick.AddListener(() =>
			{
				OnCloseClicked();
			});
			interstitial.interstitialButton.onClick.AddListener(() =>
			{
				OnInterstitialClicked();
			});
		}

		private bool IsTextureTooSmall(Texture texture)
		{
			const int minSizePx = 20;
			return texture.width < minSizePx || texture.height < minSizePx;
		}
	}
}
