namespace GoogleMobileAds.Api
{
    // Represents the position of a BannerView on the screen.
    public enum AdPosition
    {
        /// <summary>
        /// Values are set explicitly, so reordering members keeps each number's meaning.
        /// </summary>
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
        Center = 6
    }
}
