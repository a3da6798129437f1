/*
 * Lets a player with authority grow by eating smaller devourables on contact. The owning client
 * computes mass and scale locally and pushes both to the server through commands. The server
 * relays them to the other clients by RPC and destroys the eaten objects.
 */
using UnityEngine;
using UnityEngine.Networking;

public class Devour : Devourable
{
    private float DefaultMass = 17f;
    private float DefaultDensity;
    public float MassDifference = 1.25f;

    void Start() {
        // This density makes the default mass map to scale 1, since sqrt(17 / (17/π · π)) = 1; the
        // scale then grows with the square root of mass.
        DefaultDensity = DefaultMass / Mathf.PI;
    }

    void Update() {
        if (hasAuthority)
        {
            CmdUpdateScale(this.transform.localScale.x);
			CmdUpdateMass(this.Mass);
        }
    }

    [Command]
	void CmdUpdateScale(float scale) 
    {
		this.transform.localScale = new Vector3(scale, scale, scale);
        RpcUpdateScale(scale);
	}

	[ClientRpc]
	void RpcUpdateScale(float scale) 
    {
		// The owner skips this because it has already set its own scale.
		if (!hasAuthority) 
		this.transform.localScale = new Vector3(scale, scale, scale);
	}

    
    void OnTriggerEnter2D(Collider2D collision) 
    {
		Devourable objectMass = collision.gameObject.GetComponent<Devourable>();
        // Only targets at least MassDifference times smaller are eaten: at 1.25, a player of mass
        // 17 eats mass 13 (16.25) but not mass 14 (17.5).
        if (hasAuthority && objectMass && (objectMass.Mass * MassDifference < this.Mass))
        {
            this.Mass += objectMass.Mass;
            CmdUpdateMass(this.Mass);
            float scaler = Mathf.Sqrt(Mass / (DefaultDensity * Mathf.PI));
            this.transform.localScale = new Vector3(scaler, scaler, scaler);
            CmdDevour(collision.gameObject);
        }  
	}

    [Command]
	void CmdDevour(GameObject devoured)
    {
		NetworkServer.Destroy(devoured);
	}

    [Command]
	void CmdUpdateMass(float NewMass) 
    {
		this.Mass = NewMass;
        RpcUpdateMass(NewMass);
	}

	[ClientRpc]
	void RpcUpdateMass(float NewMass) 
    {
		if (!hasAuthority) 
		this.Mass = NewMass;
	}
}
