using UnityEngine;

/// <summary>
/// The squishy toy: afterQuish holds its squished sprites.
/// </summary>
public class SquishyToy : MonoBehaviour
{
    public Sprite[] afterQuish;
}
