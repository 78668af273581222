/*
 * A single, eagerly created non-component object that scene scripts reach through Instance.
 * Components register themselves in its properties, and it forwards item pickups to MainUI and
 * moon steps to Stage. It keeps the stage number and the pause and checkpoint flags, and stores
 * checkpoint coordinates in PlayerPrefs. GameOver either moves the player back to the stored point
 * or reloads the current stage scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Assets.Scripts;

public class Manager
{
    public static Manager Instance { get; private set; } = new Manager();

    public int stagenum = 1;

    public bool isPause;

    public bool isCheckPoint;

    private float savedX, savedY;

    public UIHome HomeUI { get; set; }
    public UIMain MainUI { get; set; }
    public Stage Stage { get; set; }
    public PlayerMovement PlayerMovement { get; set; }

    public void SetItem(GameItemColor color)
    {
        MainUI.SetItem(color);
    }

    public void MoonChanged(int moonStep)
    {
        Stage.UpdateTile(moonStep);
        Stage.UpdateBox(moonStep);
    }

    public void SavePoint(Vector3 CheckPointLocation)
    {
        if (isCheckPoint != true)
        {
            isCheckPoint = true;
        }
        Debug.Log("Save Point");
        PlayerPrefs.SetFloat("savedX", CheckPointLocation.x);
        PlayerPrefs.SetFloat("savedY", CheckPointLocation.y);
    }

    public void GameOver()
    {
        // isCheckPoint lives only in memory and EndPoint clears it. When it is false, stagenum
        // values other than 1 to 3 load nothing.
        if (isCheckPoint)
        {
            savedX = savedY = 0;
            savedX = PlayerPrefs.GetFloat("savedX");
            savedY = PlayerPrefs.GetFloat("savedY");
            PlayerMovement.GoToCheckP(savedX, savedY);
        }
        else
        {
            if (stagenum == 1)
            {
                SceneManager.LoadScene("Stage01");
            }
            else if (stagenum == 2)
            {
                SceneManager.LoadScene("Stage02");
            }
            else if (stagenum == 3)
            {
                SceneManager.LoadScene("Stage03");
            }
        }
    }
}
