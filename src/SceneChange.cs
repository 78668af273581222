/*
 * Hides the button and fades a black overlay in; after two seconds, loads Stage01 and sets
 * Manager.stagenum to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneChange : MonoBehaviour
{
    public Image image;
    public GameObject button;

    public void Fadebutton()
    {
        button.SetActive(false);
        StartCoroutine(FadeCoroutine());
        Invoke("Next", 2f);
    }
    IEnumerator FadeCoroutine()  //화면을 점차 변경하는 코루틴함수
    {
        float fadecount = 0; // 처음 변수값 설정

        // Alpha rises 0.01 per wait of at least 0.01 s, so the fade takes at least one second;
        // Next runs on its own timer, not at the fade's end.
        while (fadecount < 1.0f)  // 값이 1보다 작으면 실행
        {
            fadecount += 0.01f;
            yield return new WaitForSeconds(0.01f);
            image.color = new Color(0, 0, 0, fadecount);  // 리턴받은 값으로 화면을 변경
        }
    }
    public void Next()
    {
        SceneManager.LoadScene("Stage01");
        Manager.Instance.stagenum = 1;
    }
}
