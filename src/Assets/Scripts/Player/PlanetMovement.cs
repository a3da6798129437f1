/*
 * Spins the object continuously at per-axis rates in degrees per second, independent of frame
 * rate.
 */
using UnityEngine;

public class PlanetMovement : MonoBehaviour
{
    public float AmbientRotationX;
    public float AmbientRotationY;
    public float AmbientRotationZ;

    void Update() {
        transform.Rotate(AmbientRotationX * Time.deltaTime, AmbientRotationY * Time.deltaTime, AmbientRotationZ * Time.deltaTime);
    }
}
