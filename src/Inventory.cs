/*
 * Holds the inspector-set arrays fullCheck and slots; the class has no behaviour of its own.
 */
using UnityEngine;

public class Inventory : MonoBehaviour
{
    public bool[] fullCheck;
    public GameObject[] slots;
}
