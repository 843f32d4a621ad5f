// Stand-in for the Google Mobile Ads SDK: no network. BannerView and InterstitialAd run through the
// plugin's client interfaces in src/GoogleMobileAds/Common; the stand-in clients print what they do.
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView
	{
		readonly IGoogleMobileAdsBannerClient client = new BannerClient();

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) => client.CreateBannerView(adUnitId, adSize, position);

		public void LoadAd(AdRequest request) => client.LoadAd(request);

		public void Hide() => client.HideBannerView();

		public void Destroy() => client.DestroyBannerView();
	}

	public class InterstitialAd : IAdListener
	{
		readonly IGoogleMobileAdsInterstitialClient client;

		public event EventHandler<EventArgs> AdClosing;

		public InterstitialAd(string adUnitId)
		{
			client = new InterstitialClient(this);
			client.CreateInterstitialAd(adUnitId);
		}

		public void LoadAd(AdRequest request) => client.LoadAd(request);

		public bool IsLoaded() => client.IsLoaded();

		public void Show() => client.ShowInterstitial();

		public void Destroy() => client.DestroyInterstitial();

		void IAdListener.FireAdClosing() => AdClosing?.Invoke(this, EventArgs.Empty);
		void IAdListener.FireAdLoaded() { }
		void IAdListener.FireAdFailedToLoad(string message) { }
		void IAdListener.FireAdOpened() { }
		void IAdListener.FireAdClosed() { }
		void IAdListener.FireAdLeftApplication() { }
	}
}

namespace GoogleMobileAds.Common
{
	internal class BannerClient : IGoogleMobileAdsBannerClient
	{
		string unit;

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) => unit = adUnitId + " at " + position;
		public void LoadAd(AdRequest request) => Console.WriteLine("Banner loaded " + unit);
		public void ShowBannerView() => Console.WriteLine("Banner shown " + unit);
		public void HideBannerView() => Console.WriteLine("Banner hidden " + unit);
		public void DestroyBannerView() => Console.WriteLine("Banner destroyed " + unit);
	}

	// An ad is ready from the frame after its LoadAd; once shown, the player closes it.
	internal class InterstitialClient : IGoogleMobileAdsInterstitialClient
	{
		readonly IAdListener listener;
		string unit;
		int loadedFrame = -1;

		public InterstitialClient(IAdListener listener) => this.listener = listener;

		public void CreateInterstitialAd(string adUnitId) => unit = adUnitId;
		public void LoadAd(AdRequest request) => loadedFrame = Time.frameCount;
		public bool IsLoaded() => loadedFrame >= 0 && Time.frameCount > loadedFrame;
		public void DestroyInterstitial()
		{
			Console.WriteLine("Interstitial destroyed " + unit);
			loadedFrame = -1;
		}

		/// <summary>
		/// Showing closes the ad at once and raises AdClosing before ShowInterstitial returns. The
		/// SDK instead shows a full-screen ad and raises its closing event later, when the user
		/// dismisses it.
		/// </summary>
		public void ShowInterstitial()
		{
			if (!IsLoaded())
			{
				Console.WriteLine("Interstitial not ready " + unit);
				return;
			}
			Console.WriteLine("Interstitial shown " + unit);
			loadedFrame = -1;
			listener.FireAdClosing();
		}
	}
}
