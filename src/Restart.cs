/*
 * Button handler that reloads the scene for its Stage value, 1 to 3; any other value does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Assets.Scripts;

public class Restart : MonoBehaviour
{
    public int Stage;
    private Button button;
    public void OnClickButton()
    {
        Debug.Log("다시시작");
        // Time.timeScale is global and survives scene loads, so a restart from the pause menu
        // resets it and the pause flag first.
        if (Manager.Instance.isPause == true)
        {
            Manager.Instance.isPause = false;
            Time.timeScale = 1.0f;
        }
        if (Stage == 1)
        {
            SceneManager.LoadScene("Stage01");
        }
        else if(Stage == 2)
        {
            SceneManager.LoadScene("Stage02");
        }
        else if (Stage == 3)
        {
            SceneManager.LoadScene("Stage03");
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(OnClickButton);
    }
}
