/*
 * When the player enters this trigger, plays the object's clip and one second later calls
 * Manager.GameOver.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DeadLine : MonoBehaviour
{
    private const string player = "Player";
    private AudioSource deadSound;

    void Start()
    {
        deadSound = GetComponent<AudioSource>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == player)
        {
            deadSound.clip = deadSound.clip;
            deadSound.PlayOneShot(deadSound.clip, 5.0f);
            // The one-second delay lets the sound play before the respawn or scene reload happens.
            Invoke("waiting", 1f);
        }
    }
    void waiting()
    {
        Manager.Instance.GameOver();
    }
}
