/*
 * Manages each client's player avatar: spawning it, noticing when it is gone, and offering a
 * respawn. The local connection requests a spawn at start. The server instantiates the avatar at a
 * random play-area position, gives the client authority over it, and sends its reference to
 * clients by RPC. Once the tracked avatar is gone and the respawn delay has passed, the local
 * client shows and wires a tagged respawn button, which requests a new spawn and hides itself
 * again.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class PlayerConnection : NetworkBehaviour
{
    public GameObject PlayerGameObject;
    public float RespawnInterval = 2f;

    private GameObject SpawnedPlayer;

    private float RespawnTime;

    private float Width;
    private float Height;

    void Start()
    {
        GameObject playArea = GameObject.FindGameObjectWithTag("PlayArea");
        Width = playArea.transform.localScale.x / 2;
        Height = playArea.transform.localScale.y / 2;
        // The bounds are read on every instance because the server-side copy runs the spawn
        // command and needs them.
        if (!isLocalPlayer)
        {
            return;
        }
        RespawnTime = Time.time + RespawnInterval;
        CmdSpawnPlayer();
    }

    void Update()
    {
        // A destroyed avatar compares equal to null under Unity's object equality, and that is
        // what reveals the button.
        if (isLocalPlayer && SpawnedPlayer == null && Time.time > RespawnTime)
        {
            GameObject respawnButton = GameObject.FindGameObjectWithTag("RespawnButton");
            if (respawnButton != null)
            {
                respawnButton.GetComponent<Button>().enabled = true;
                respawnButton.GetComponent<Image>().enabled = true;
                respawnButton.GetComponentInChildren<Text>().enabled = true;
                respawnButton.GetComponent<Button>().onClick.RemoveAllListeners();
                respawnButton.GetComponent<Button>().onClick.AddListener(Respawn);
            }
        }
    }

    void Respawn()
    {
        CmdSpawnPlayer();
        GameObject respawnButton = GameObject.FindGameObjectWithTag("RespawnButton");
        if (respawnButton != null)
        {
            respawnButton.GetComponent<Button>().enabled = false;
            respawnButton.GetComponent<Image>().enabled = false;
            respawnButton.GetComponentInChildren<Text>().enabled = false;
            RespawnTime = Time.time + RespawnInterval;
        }
    }

    [Command]
    void CmdSpawnPlayer()
    {
        SpawnedPlayer = Instantiate(PlayerGameObject, new Vector3(
            Random.Range(-Width, Width), Random.Range(-Height, Height), 0), Quaternion.identity);
        NetworkServer.SpawnWithClientAuthority(SpawnedPlayer, connectionToClient);
        RpcSpawnPlayer(SpawnedPlayer);
    }

    [ClientRpc]
    void RpcSpawnPlayer(GameObject spawnedPlayer)
    {
        SpawnedPlayer = spawnedPlayer;
    }
}
