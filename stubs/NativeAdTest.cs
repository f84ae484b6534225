// Stand-in for the ad network's native ad: there is no ad network here, so isLoaded stays false
// until the host says an ad arrived.
using UnityEngine;

public class NativeAdTest : MonoBehaviour
{
    public bool isLoaded, inShop;
}
