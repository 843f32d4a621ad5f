namespace GoogleMobileAds.Common {
	// These listener events are intended to be implemented by the publisher.
	// Each and every time an event is triggered by an ad, a method on this
	// interface will be called. For example, if the ad successfully closes the
	// FireAdClosed method will be invoked. These methods are intended to perform
	// user-defined tasks in response to the event lifecyle of the ad.
	internal interface IAdListener {
		/// <summary>
		/// Only the load failure carries data, a message string; every other event takes no
		/// arguments.
		/// </summary>
		void FireAdLoaded();
		void FireAdFailedToLoad(string message);
		void FireAdOpened();
		void FireAdClosing();
		void FireAdClosed();
		void FireAdLeftApplication();
	}
}
