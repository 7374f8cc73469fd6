using UnityEngine;

// The arrow on the kingdom map that points to the player's city; it only draws.
public class MapHomeIndicator : MonoBehaviour
{
}
