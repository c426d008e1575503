/*
 * Bridges the admob plugin's singleton interstitial to InterstitialSupport: Initialize hooks the
 * plugin's events and requests an ad, while readiness checks and showing go straight to the
 * plugin.
 */
using UnityEngine;
using FenbeTec;
using admob;
using System;

namespace FenbeTec {
  public class AdmobIosInterstitialSupport : InterstitialSupport {
    public AdmobIosInterstitialSupport() {}
    public override event Action
    OnInterstitialClose;
    public override event Action
    OnInterstitialFail;

    public override void Initialize() {
      Admob.Instance().interstitialEventHandler += OnInterstitialAdMobEvent;
      Admob.Instance().loadInterstitial();
    }

    public override bool IsAvailable() {
      return Admob.Instance().isInterstitialReady();
    }

    public override void ShowInterstitial() {
      Admob.Instance().showInterstitial();
    }

    private void OnInterstitialAdMobEvent(string eventName, string msg) {
      if (eventName == AdmobEvent.onAdFailedToLoad) {
        // A failed load is retried at once, before subscribers hear of the failure.
        Admob.Instance().loadInterstitial();
        OnInterstitialFail();
      } else if (eventName == AdmobEvent.onAdLoaded) {
      } else if (eventName == AdmobEvent.onAdClosed) {
        OnInterstitialClose();
      }
    }
  }
}
