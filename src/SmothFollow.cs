using UnityEngine;

/// <summary>
/// Eases the menu camera toward the level-selection view. Menu enables it in Go and disables it in
/// Back.
/// </summary>
public class SmothFollow : MonoBehaviour
{
    public Transform target;
    public float smooth = 2;
    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.Lerp(transform.position, target.position, smooth * Time.deltaTime);
        transform.rotation = Quaternion.Lerp(transform.rotation, target.rotation, smooth * Time.deltaTime);
    }
}
