// Stand-in for the car physics controller, which is not rebuilt here: GUIManager only switches its
// enabled.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
}
