using UnityEngine;

// Shapes the Arabic text of the labels it is added to. No Arabic shaping library is here, so the text
// is left as it is.
public class ArabicHelper : MonoBehaviour
{
}
