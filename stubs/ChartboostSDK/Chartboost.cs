// Stand-in for the Chartboost SDK: no network and no ad UI. Caching and showing an interstitial
// are only recorded in Chartboost.Calls (as "cache:<location>" / "show:<location>") and logged;
// StandIn.Host.Reset clears the record.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation HomeScreen = new CBLocation("Home Screen");

        private CBLocation(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public static class Chartboost
    {
        /// <summary>Every call so far, in order, e.g. "cache:Home Screen". Tests may read or clear it.</summary>
        public static readonly List<string> Calls = new List<string>();

        public static void cacheInterstitial(CBLocation location)
        {
            Record("cache", location);
        }

        public static void showInterstitial(CBLocation location)
        {
            Record("show", location);
        }

        private static void Record(string action, CBLocation location)
        {
            string call = action + ":" + location.Name;
            Calls.Add(call);
            Debug.Log("Chartboost: " + call);
        }
    }
}
