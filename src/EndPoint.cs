/*
 * Advances the game when anything enters this trigger. The Stage value picks the next scene (1 to
 * Stage02, 2 to Stage03, 3 to Ending) and sets Manager.stagenum to match; any other value does
 * nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndPoint : MonoBehaviour
{
    public int Stage;

    void Start()
    {
    }

    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (Stage == 1)
        {
            SceneManager.LoadScene("Stage02");
            Manager.Instance.stagenum = 2;
            // Deleting the saved coordinates and clearing isCheckPoint makes a death in the next
            // stage reload that stage instead of teleporting to the old checkpoint.
            PlayerPrefs.DeleteKey("savedX");
            PlayerPrefs.DeleteKey("savedY");
            Manager.Instance.isCheckPoint = false;
        }

        else if (Stage == 2)
        {
            SceneManager.LoadScene("Stage03");
            Manager.Instance.stagenum = 3;
            PlayerPrefs.DeleteKey("savedX");
            PlayerPrefs.DeleteKey("savedY");
            Manager.Instance.isCheckPoint = false;
        }
        else if (Stage == 3)
        {
            SceneManager.LoadScene("Ending");
            Manager.Instance.stagenum = 4;
            PlayerPrefs.DeleteKey("savedX");
            PlayerPrefs.DeleteKey("savedY");
            Manager.Instance.isCheckPoint = false;
        }
    }
}
