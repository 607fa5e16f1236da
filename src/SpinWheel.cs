using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The name wheel: prize holds the four names on it, which GamePlay replaces as they are typed.
/// </summary>
public class SpinWheel : MonoBehaviour
{
    public List<string> prize;
}
