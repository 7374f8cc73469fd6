// Stand-in for NGUI's UIFont (outside library that can't be had here).
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
