// Stand-in for the finger-gesture package's TBPinchZoom (outside library that can't be had here).
using UnityEngine;

public class TBPinchZoom : MonoBehaviour
{
}
