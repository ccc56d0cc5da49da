using UnityEngine;

/// <summary>
/// Turns the menu camera around the car on show while car selection is up, keeping its distance.
/// Menu enables it in PlayGame and Back, and disables it in Go and CarBack.
/// </summary>
public class CamOrbit : MonoBehaviour
{
    public Transform target;
    public float speed = 20;
    // Update is called once per frame
    void Update()
    {
        transform.RotateAround(target.position, Vector3.up, speed * Time.deltaTime);
    }
}
