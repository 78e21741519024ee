// Stand-ins for the outside services (not rebuilt here): the ads service, the store of Unity IAP and
// the AdMob library. There is no ad network and no billing on this machine.
namespace UnityEngine.Advertisements {
    // Shows no ad: logs that one is shown for the game id, or that the service was not initialised.
    public static class Advertisement {
        private static string _gameId;
        public static void Initialize(string gameId) => _gameId = gameId;

        public static void Show() => Debug.Log(_gameId == null
            ? "Advertisement: the ads service was not initialised"
            : "Advertisement: an ad is shown for game id " + _gameId);
    }
}

namespace UnityEngine.Purchasing {
    public class ProductMetadata {
        public string localizedPriceString, localizedTitle, localizedDescription;
    }

    // Refuses every purchase as unpaid; only a test's own call (it sees internals) may set Paid.
    public static class Store {
        internal static bool Paid;

        public static bool Purchase(string productId, out string failureMessage) {
            failureMessage = Paid ? null : "purchase of " + productId + " refused: not paid";
            Debug.Log("Store: " + (failureMessage ?? productId + " paid"));
            return Paid;
        }
    }
}

// The AdMob library: imported, nothing used.
namespace AdmobAdLib { }
