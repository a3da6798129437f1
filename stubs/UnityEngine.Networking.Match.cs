// Stand-in for Unity's matchmaking service: a match is made at once.
namespace UnityEngine.Networking.Types
{
}

namespace UnityEngine.Networking.Match
{
    public class MatchInfo
    {
    }

    public class NetworkMatch
    {
        /// <summary>
        /// The callback runs at once with success, unlike Unity, which answers later from its
        /// matchmaking service.
        /// </summary>
        public void CreateMatch(string name, uint size, bool advertise, string password, string publicAddress, string privateAddress,
            int eloScore, int domain, System.Action<bool, string, MatchInfo> callback) => callback(true, "", new MatchInfo());
    }
}
