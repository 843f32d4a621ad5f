using UnityEngine;
using AOT;

namespace GoogleMobileAds.Api {
	/// <summary>
	/// Position where the BannerView object should be placed on the screen.
	/// </summary>
	public enum AdPosition {
		/// <summary>
		/// The explicit values keep each position's number fixed if members are reordered.
		/// </summary>
		Top = 0,
		Bottom = 1,
		TopLeft = 2,
		TopRight = 3,
		BottomLeft = 4,
		BottomRight = 5,
	};
}
