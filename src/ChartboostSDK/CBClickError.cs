/*
 * Lists why an ad click can fail: a bad or unknown URI, the age gate, or an internal error.
 */
namespace ChartboostSDK {
    public enum CBClickError
    {
		UriInvalid,
		UriUnrecognized,
		AgeGateFailure,
		Internal
	}
}
