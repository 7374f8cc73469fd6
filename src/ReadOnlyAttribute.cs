using UnityEngine;

// Marks a field the inspector shows but does not let edit.
public class ReadOnlyAttribute : PropertyAttribute
{
}
