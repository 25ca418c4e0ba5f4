// Stand-in for the Google Mobile Ads Unity plugin v3-v5's AdRequest and AdRequest.Builder (outside library GoogleMobileAds.Api).
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        private AdRequest()
        {
        }

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }
}
