/*
 * Plays Unity Ads videos from two placements, a normal one and a rewarded one, and turns each show
 * result into a complete, skip or fail event. Both placements share one ShowOptions, so results
 * from either raise the same events. Initialize must run before any show so that the callback is
 * set.
 */
using System;
using UnityEngine.Advertisements;

namespace FenbeTec
{
    public class UnityAdsVideoSupport : VideoAdsSupport
    {
        private const string nomalPlacementId = "video";
        private const string rewardedPlacementId = "rewardedVideo";
        /// <summary>
        /// Created once in Initialize and reused for every show call.
        /// </summary>
        private ShowOptions showOptions;

        public override event Action OnVideoAdComplete;
        public override event Action OnVideoAdFail;
        public override event Action OnVideoAdSkip;

        public override void Initialize()
        {
            showOptions = new ShowOptions
            {
                resultCallback = HandleShowResultUnityAds
            };
        }

        public override bool IsAvailable()
        {
            return Advertisement.IsReady(nomalPlacementId);
        }

        public override bool IsRewardedAvailable()
        {
            return Advertisement.IsReady(rewardedPlacementId);
        }

        public override void ShowVideoAd()
        {
            Advertisement.Show(nomalPlacementId, showOptions);
        }

        public override void ShowRewardedVideoAd()
        {
            Advertisement.Show(rewardedPlacementId, showOptions);
        }

        /// <summary>
        /// Maps Finished to complete, Skipped to skip and Failed to fail; any other result raises
        /// nothing. A rewarded video watched to the end raises OnVideoAdComplete, just like a
        /// normal one.
        /// </summary>
        private void HandleShowResultUnityAds(ShowResult result)
        {
            switch (result)
            {
                case ShowResult.Finished:
                    if (OnVideoAdComplete != null)
                    {
                        OnVideoAdComplete();
                    }
                    break;
                case ShowResult.Skipped:
                    if (OnVideoAdSkip != null)
                    {
                        OnVideoAdSkip();
                    }
                    break;
                case ShowResult.Failed:
                    if (OnVideoAdFail != null)
                    {
                        OnVideoAdFail();
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
