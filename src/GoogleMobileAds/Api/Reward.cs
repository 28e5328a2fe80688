#if UNITY_ANDROID || UNITY_IOS || UNITY_EDITOR
using System;

namespace GoogleMobileAds.Api
{
    public class Reward : EventArgs
    {
        public Reward()
        {
        }

        public string Type { get; set; }
        public double Amount { get; set; }
    }
}

#endif
