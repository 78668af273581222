using UnityEngine;
using UnityEngine.UI;

public class Exit : MonoBehaviour
{
    private Button button;
    public void OnClickButton()
    {
        Debug.Log("종료");
        // Quit is ignored in the Unity editor; it only closes a built player.
        Application.Quit();
    }
    // Start is called before the first frame update
    void Start()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(OnClickButton);
    }
}
