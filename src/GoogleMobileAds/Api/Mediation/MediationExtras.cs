#if UNITY_ANDROID || UNITY_IOS || UNITY_EDITOR

using System.Collections.Generic;

namespace GoogleMobileAds.Api.Mediation
{
    /// <summary>
    /// Base class for all mediation networks. For each mediation network integrated into the Google
    /// Mobile Ads Unity plugin, a derived class should be created here to pass initialization
    /// parameters to the native SDK for initializing mediation for showing ads from that network.
    /// </summary>
    public abstract class MediationExtras
    {
        public MediationExtras()
        {
            this.Extras = new Dictionary<string, string>();
        }

        /// <summary>
        /// Gets the fully qualified name of a class that implements
        /// com.google.ads.mediation.MediationExtrasBuilder on the Android version of the SDK.
        /// </summary>
        public abstract string AndroidMediationExtraBuilderClassName { get; }

        /// <summary>
        /// Gets the fully qualified name of a class that implements
        /// com.google.ads.mediation.MediationExtrasBuilder on the iOS version of the SDK.
        /// </summary>
        public abstract string IOSMediationExtraBuilderClassName { get; }

        /// <summary>
        /// Gets or sets a dictionary of extra parameters. All key-value pairs in this dictionary are
        /// send as extra key-value pairs to the mediation network for mediated ad requests.
        /// </summary>
        public Dictionary<string, string> Extras { get; protected set; }
    }
}

#endif
