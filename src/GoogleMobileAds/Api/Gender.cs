namespace GoogleMobileAds.Api
{
    // Contains the possible gender values for GoogleMobileAds.Api.AdRequest.Gender
    public enum Gender 
    {
        // Constant used to indicate an unknown gender value.
        Unknown = 0,

        // Constant used to indicate the gender male is targeted in ad requests.
        Male = 1,

        // Constant used to indicate the gender female is targeted in ad requests.
        Female = 2
    }
}
