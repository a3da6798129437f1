/*
 * Subclasses the network manager without adding or overriding any behaviour.
 */
using UnityEngine;
using UnityEngine.Networking;

public class NewNetworkManager : NetworkManager
{
}
