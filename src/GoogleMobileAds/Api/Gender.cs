namespace GoogleMobileAds.Api {
    // The gender of the targeted audience.
    public enum Gender {Unknown, Male, Female}
}
