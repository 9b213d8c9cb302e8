/*
 * Lists the two screen edges where a banner ad can be placed: Top or Bottom.
 */
#region

using GoogleMobileAds.Common;

#endregion

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom
    }
}
