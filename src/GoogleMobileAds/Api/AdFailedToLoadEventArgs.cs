using System;

namespace GoogleMobileAds.Api
{
	// Event args used in the event fired when ad fails to load.
	public class AdFailedToLoadEventArgs : EventArgs
	{
		// The error message associated with the error.
		public string Message { get; set; }
	}
}
