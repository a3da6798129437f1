// Stand-in for Unity's UNet in one host process, where a command or an RPC is a plain call.
using System;
using System.Linq;
using UnityEngine.Networking.Match;

namespace UnityEngine.Networking;

public class CommandAttribute : Attribute
{
}

public class ClientRpcAttribute : Attribute
{
}

public class NetworkConnection
{
}

public class NetworkBehaviour : MonoBehaviour
{
    public bool isServer => NetworkServer.active;
    public bool isLocalPlayer, hasAuthority;
    public NetworkConnection connectionToClient;

    public virtual void OnStartAuthority()
    {
    }
}

public static class NetworkServer
{
    public static bool active;

    /// <summary>
    /// Does nothing here; UNet's Spawn replicates the object to clients.
    /// </summary>
    public static void Spawn(GameObject gameObject)
    {
    }

    public static void Destroy(GameObject gameObject) => Object.Destroy(gameObject);

    /// <summary>
    /// Ignores the connection and grants authority at once, unlike UNet.
    /// </summary>
    public static void SpawnWithClientAuthority(GameObject gameObject, NetworkConnection connection)
    {
        foreach (NetworkBehaviour behaviour in gameObject.Components.OfType<NetworkBehaviour>())
        {
            behaviour.hasAuthority = true;
            behaviour.OnStartAuthority();
        }
    }
}

public class NetworkManager : MonoBehaviour
{
    public GameObject playerPrefab;
    public string matchName;
    public uint matchSize;
    public NetworkMatch matchMaker;

    public void StartMatchMaker() => matchMaker = new NetworkMatch();
    public void StopMatchMaker() => matchMaker = null;

    public void StartHost(MatchInfo info)
    {
        NetworkServer.active = true;
        GameObject player = Instantiate(playerPrefab, new Vector3(), Quaternion.identity);
        player.GetComponent<NetworkBehaviour>().isLocalPlayer = true;
        NetworkServer.SpawnWithClientAuthority(player, new NetworkConnection());
    }

    public void StopClient() => FindObjectsOfType<NetworkBehaviour>().Where(b => b.hasAuthority).ToList().ForEach(b => Destroy(b.gameObject));
}
