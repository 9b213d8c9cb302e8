/*
 * Declares one method per ad lifecycle event, from loaded and failed-to-load (with a message)
 * through opened, closing, closed and leaving the application.
 */
namespace GoogleMobileAds.Common
{
    interface IAdListener
    {
        void FireAdLoaded();

        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}
