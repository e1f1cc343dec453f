using UnityEngine;

public class IrregularObjectBorderGlint : MonoBehaviour
{
}
