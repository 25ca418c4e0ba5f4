using UnityEngine;

/// <summary>
/// Inventory panel for the rider's summed stats. The inventory only holds a reference to it.
/// </summary>
public class TotalAbility : MonoBehaviour
{
}
