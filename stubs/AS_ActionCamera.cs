// Stand-in for the action camera asset's component: the scripts only switch it on and off.
using UnityEngine;

public class AS_ActionCamera : MonoBehaviour
{
}
