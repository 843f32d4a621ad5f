namespace GoogleMobileAds.Api {
	/// <summary>
	/// Used to set the gender of the user for more targeted ads.
	/// </summary>
	public enum Gender {
		Unknown = 0,
		Male = 1,
		Female = 2,
	};
}
