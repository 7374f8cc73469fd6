// Stand-in for NGUI's UIWidgetContainer (outside library that can't be had here).
using UnityEngine;

public abstract class UIWidgetContainer : MonoBehaviour
{
}
