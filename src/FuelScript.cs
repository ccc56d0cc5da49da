using UnityEngine;

/// <summary>
/// Holds the fuel that starting a level costs. Menu spends one on each level start and starts none
/// at 0 or below.
/// </summary>
public class FuelScript : MonoBehaviour
{
    public static int Fuel = 5;
}
