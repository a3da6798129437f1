/*
 * On the server, keeps the play area stocked with devourables by spawning one random prefab per
 * frame at a random spot in the tagged play area until the count reaches MaxItems. Players count
 * toward that limit, because Devour derives from Devourable.
 */
using UnityEngine;
using UnityEngine.Networking;

public class PlanetSpawner : NetworkBehaviour
{
    public int MaxItems = 100;

    public Devourable[] Devourables;

    private float Width;
    private float Height;

    void Start() {
        GameObject playArea = GameObject.FindGameObjectWithTag("PlayArea");
        // The scale is halved because spawn positions range symmetrically around the world origin.
        Width = playArea.transform.localScale.x / 2;
        Height = playArea.transform.localScale.y / 2;
    }

    void Update() {
        if(isServer){
            if(FindObjectsOfType<Devourable>().Length < MaxItems){
                CmdSpawnObject();
            }
        }
    }

    [Command]
    void CmdSpawnObject() {
        NetworkServer.Spawn(Instantiate(Devourables[Random.Range(0, Devourables.Length)].gameObject, new Vector3(
            Random.Range(-Width, Width), Random.Range(-Height, Height), 1), Quaternion.identity));
    }
}
