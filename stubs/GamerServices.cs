// Stand-in for the Xbox LIVE gamer services (sign-in and marketplace billing), which can't be
// had here. It holds only the members Game1 calls. It answers unpaid: IsTrialMode stays true
// unless a test itself sets SimulateTrialMode to false, nobody is signed in unless a test adds
// a gamer, the Guide is never visible, and ShowMarketplace opens nothing: it only records the
// request.
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }

    public static class Guide
    {
        public static bool SimulateTrialMode = true;

        public static bool IsTrialMode
        {
            get { return SimulateTrialMode; }
        }

        public static bool IsVisible
        {
            get { return false; }
        }

        /// <summary>
        /// The pad that asked for the marketplace last, or null if none has.
        /// </summary>
        public static PlayerIndex? MarketplaceRequestedBy;

        public static void ShowMarketplace(PlayerIndex player)
        {
            MarketplaceRequestedBy = player;
        }
    }

    public class SignedInGamer
    {
        public static readonly List<SignedInGamer> SignedInGamers = new List<SignedInGamer>();

        public PlayerIndex PlayerIndex;
        public bool IsSignedInToLive;

        public SignedInGamer(PlayerIndex playerIndex, bool isSignedInToLive)
        {
            PlayerIndex = playerIndex;
            IsSignedInToLive = isSignedInToLive;
        }
    }
}
