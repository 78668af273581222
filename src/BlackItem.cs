/*
 * On the player's trigger touch, removes this pickup and reports a black item to Manager, which
 * passes it to the HUD slot.
 */
using UnityEngine;

public class BlackItem : MonoBehaviour
{
    private Inventory inventory;
    public GameObject itemObject;

    private void Awake()
    {
        inventory = FindObjectOfType<Inventory>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            Destroy(this.gameObject);
            Manager.Instance.SetItem(GameItemColor.Black);
        }
    }

}
