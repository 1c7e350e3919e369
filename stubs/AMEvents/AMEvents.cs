// Stand-in for the AMEvents ad service: the interstitial and banner events the game listens to.
// Nothing is shown; a host raises an event to report what the ad service would.
using CustomCode;

namespace AMEvents {
    public static class AMEvents {
        public static event EmptyEventHandler InterstitialLoadedEvent;

        public static void RaiseInterstitialLoaded() {
            if (InterstitialLoadedEvent != null) {
                InterstitialLoadedEvent();
            }
        }
    }

    public static class Ad {
        public static class Interstitial {
            public static event EmptyEventHandler Impression;

            public static void RaiseImpression() {
                if (Impression != null) {
                    Impression();
                }
            }
        }

        public static class Banner {
            public static event EmptyEventHandler Click;

            public static void RaiseClick() {
                if (Click != null) {
                    Click();
                }
            }
        }
    }
}
