/*
 * When called from the button, hides the button, fades a black overlay in and loads scene Next
 * after five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class GameManager : MonoBehaviour
{
    public Image image;
    public GameObject button;

    public void Fadebutton()
    {
        Debug.Log("버튼클릭");
        button.SetActive(false);
        StartCoroutine(FadeCoroutine());
        Invoke("Next", 5f);
    }
    public void Next()
    {
        SceneManager.LoadScene("Next");
    }
    IEnumerator FadeCoroutine()  //화면을 점차 변경하는 코루틴함수
    {
        float fadecount = 0; // 처음 변수값 설정

        // Alpha climbs 0.01 per wait of at least 0.01 s, so the fade takes about 100 steps and at
        // least one second; each new alpha is applied after its wait.
        while (fadecount < 1.0f)  // 값이 1보다 작으면 실행
        {
            fadecount += 0.01f;
            yield return new WaitForSeconds(0.01f);
            image.color = new Color(0, 0, 0, fadecount);  // 리턴받은 값으로 화면을 변경
        }
    }

}
