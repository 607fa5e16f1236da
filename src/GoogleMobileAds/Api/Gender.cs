namespace GoogleMobileAds.Api {
    // Declares possible genders for the targeting information.
    public enum Gender : int {
        /// <summary>
        /// Unknown is 0, the enum's default value.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2,
    };
}
