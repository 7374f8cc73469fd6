// Stand-in for NGUI's UIAnchor (outside library that can't be had here).
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
}
