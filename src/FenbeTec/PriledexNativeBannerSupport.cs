/*
 * Shows a banner built from an image downloaded at Initialize, using the URLs in the sibling
 * platform's info. The banner counts as available once the download gives a sprite, and clicking
 * it opens the target URL.
 */
using UnityEngine;
using System.Collections;

namespace FenbeTec
{
	public class PriledexNativeBannerSupport : BannerSupport
	{
		public NativeBanner bannerPrefab;

		private string bannerImageUrl;
		private string bannerTargetUrl;

		private Sprite bannerSprite;

		private NativeBanner banner;

		public override void Initialize()
		{
			bannerImageUrl = GetComponent<BaseAdsPlatform>().PlatformInfo.BannerImageUrl;
			bannerTargetUrl = GetComponent<BaseAdsPlatform>().PlatformInfo.BannerTargetUrl;
			StartCoroutine(DownloadAdsTexture());
		}

		public override bool IsAvailable()
		{
			return bannerSprite != null;
		}

		/// <summary>
		/// Creates a banner only when none exists, so repeated calls keep one on screen. After
		/// HideBanner destroys it, Unity reports the field as null, and the next call builds a new
		/// one.
		/// </summary>
		public override void ShowBanner()
		{
			if (banner == null)
			{
				InstantiateBanner();
				banner.image.sprite = bannerSprite;
			}
		}

		public override void HideBanner()
		{
			if (banner != null)
			{
				DestroyImmediate(banner.gameObject);
			}
		}

		private IEnumerator DownloadAdsTexture()
		{
			WWW img = new WWW(bannerImageUrl);
			yield return img;
			// Each read of img.texture makes a new texture, so it is read once.
			Texture2D texture = img.texture;
			if (string.IsNullOrEmpty(img.error) && !IsTextureTooSmall(texture))
			{
				bannerSprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100.0f);
			}
		}

		private void InstantiateBanner()
		{
			var mainCamera = FindObjectOfType<Camera>().transform;
			banner = Instantiate(bannerPrefab).GetComponent<NativeBanner>();
			banner.GetComponent<RectTransform>().SetParent(mainCamera);
			banner.bannerButton.onClick.AddListener(() =>
			{
				OnBannerClicked();
			});
		}

		private void OnBannerClicked()
		{
			Application.OpenURL(bannerTargetUrl);
		}

		/// <summary>
		/// Rejects images under 20 pixels on either side: 19 by 300 is too small, while 20 by 20
		/// passes.
		/// </summary>
		private bool IsTextureTooSmall(Texture texture)
		{
			const int minSizePx = 20;
			return texture.width < minSizePx || texture.height < minSizePx;
		}
	}
}
