namespace GoogleMobileAds.Api {
    // Where to place an AdView on the screen.
    public enum AdPosition {Top, Bottom}
}
