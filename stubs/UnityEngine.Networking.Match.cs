// Stand-in for Unity's matchmaking service: a new match gets a new id.
namespace UnityEngine.Networking.Types
{
    public enum NetworkID : ulong
    {
    }
}

namespace UnityEngine.Networking.Match
{
    public class MatchInfo
    {
        public Types.NetworkID networkId;
        public override string ToString() => "Match " + networkId;
    }

    public class NetworkMatch
    {
        static ulong LastNetworkId;

        public void CreateMatch(string name, uint size, bool advertise, string password, string publicAddress, string privateAddress,
            int eloScore, int domain, System.Action<bool, string, MatchInfo> callback)
        {
            callback(true, "", new MatchInfo { networkId = (Types.NetworkID)(++LastNetworkId) });
        }
    }
}
