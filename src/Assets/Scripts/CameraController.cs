/*
 * Makes the main camera follow this object, but only on the client that holds authority over it,
 * so each player's camera tracks their own avatar.
 */
using UnityEngine;
using UnityEngine.Networking;

public class CameraController : NetworkBehaviour
{
    private Camera PlayerCamera;
    private float DefaultCameraDistance = -10f;

    public override void OnStartAuthority() {
        if (hasAuthority){
            PlayerCamera = Camera.main;
        }
    }

    private void Update() {
        if (PlayerCamera != null){
            // The camera pulls back as the object grows: a scale of 2 gives z = -10 - 4 = -14.
            PlayerCamera.transform.position = new Vector3(this.transform.position.x,
                                                        this.transform.position.y,
                                                        DefaultCameraDistance - Mathf.Pow(this.transform.localScale.x, 2));
        }
    }
}
