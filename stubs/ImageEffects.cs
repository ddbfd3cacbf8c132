// Stand-in for Unity's Standard Assets image effects: BlurOptimized, a camera component the scripts only switch on and off.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class BlurOptimized : MonoBehaviour
    {
    }
}
