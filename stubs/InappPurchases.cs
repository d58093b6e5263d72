// Stand-in for the in-app purchase (billing) service, which is not rebuilt here. Nothing in it sets
// PlayerPrefs "removeads": the game stays unpaid, with its ads on.
using UnityEngine;

public class InappPurchases : MonoBehaviour
{
}
