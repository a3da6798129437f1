/*
 * Steers the owned avatar toward the mouse pointer while every copy spins slowly. Each frame the
 * owner casts a ray from the camera through the mouse and reuses the last hit when nothing is hit.
 * It then moves toward that point unless it is already within MoveRadius or the pointer is off
 * screen.
 */
using UnityEngine;
using UnityEngine.Networking;

public class PlayerMovement : NetworkBehaviour
{
    private Vector2 PreviousRay;
    private float MoveRadius = 0.5f;
    private Camera PlayerCamera;
    private Devourable PlayerMass;
    private float DefaultSpeed = 12f;
    public float Speed = 12f;
    private float AmbientRotation = 10f;

    public override void OnStartAuthority() {
        if (hasAuthority){
            PlayerCamera = Camera.main;
            PlayerMass = GetComponent<Devourable>();
        }
    }

    void Update() {

        // This runs before the authority check so that remote copies rotate too.
        this.transform.Rotate(0, 0, AmbientRotation * Time.deltaTime);

        if (!hasAuthority){
            return;
        }

        Vector2 ray = new Vector2();

        RaycastHit hit;
        if (Physics.Raycast(PlayerCamera.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity, 9)){
            ray = hit.point;
            PreviousRay = hit.point;
        }
        else{
            ray = PreviousRay;
        }

        if ((Vector2.Distance(this.transform.position, ray) > MoveRadius) && MouseInScreen()){
            // Larger avatars move more slowly: a scale of 3 gives a speed of 12 - 3 = 9 units per
            // second.
            Speed = DefaultSpeed - this.transform.localScale.x;
            this.transform.position = Vector2.MoveTowards(this.transform.position, ray, Speed * Time.deltaTime);
        }
    }

    public bool MouseInScreen(){
        if(Input.mousePosition.x <= 0 || Input.mousePosition.y <= 0 || Input.mousePosition.x > Screen.width || Input.mousePosition.y > Screen.height){
            return false;
        }
        return true;
    }
}
