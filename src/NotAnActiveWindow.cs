using UnityEngine;

// Marks a panel that a UIWindowButton shows without putting it on the window history.
public class NotAnActiveWindow : MonoBehaviour
{
}
