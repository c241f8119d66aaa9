// Stand-in for the Java ad plugin and the ad service behind it, which can't be had here: no ad is
// fetched or drawn. An interstitial counts as loaded once one was asked for, and stays loaded.
using System;

namespace com.example.googleplayplugin
{
    public class playads
    {
        string unitId;

        public void playintads(string unitId)
        {
            this.unitId = unitId;
            Console.WriteLine("ad: interstitial asked for, unit " + unitId);
        }

        public bool isInterstitialLoaded() => unitId != null;

        public void displayInterstitial() => Console.WriteLine("ad: interstitial shown, unit " + unitId);
    }
}
