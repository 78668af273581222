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
            Invoke("waiting", 1f);
            // With no checkpoint set, GameOver reloads the stage, which destroys this AudioSource
            // and can cut the sound short.
            Manager.Instance.GameOver();
        }
    }
    void waiting()
    {
    }
}
