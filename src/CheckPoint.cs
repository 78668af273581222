/*
 * When the player enters the trigger, stores a respawn point in Manager and plays this object's
 * clip.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour
{
    private const string player = "Player";
    private AudioSource checkSound;

    void Start()
    {
        checkSound = GetComponent<AudioSource>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == player)
        {
            // The respawn point sits 2 units above the checkpoint's own position.
            Manager.Instance.SavePoint(transform.position + new Vector3(0, 2, 0));
            checkSound.clip = checkSound.clip;
            checkSound.PlayOneShot(checkSound.clip, 5.0f);
        }
    }
}
