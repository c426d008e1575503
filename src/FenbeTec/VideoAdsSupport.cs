/*
 * Abstract base for ad components that play regular and rewarded videos, raising events when a
 * video completes, fails or is skipped.
 */
using System;
using UnityEngine;

namespace FenbeTec
{
    public abstract class VideoAdsSupport : BaseAdsSupport{
		public abstract event Action OnVideoAdComplete;
    	public abstract event Action OnVideoAdFail;
    	public abstract event Action OnVideoAdSkip;
        public abstract void ShowVideoAd();
        public abstract void ShowRewardedVideoAd();
        public abstract bool IsRewardedAvailable(); 
    }
}
