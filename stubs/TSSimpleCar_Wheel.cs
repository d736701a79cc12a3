// A plain stand-in for the traffic system's wheel: its compression and the anti-roll bar's force.
using UnityEngine;

public class TSSimpleCar_Wheel : MonoBehaviour
{
    public float compression;
    public float AntiRollBarForce;
}
