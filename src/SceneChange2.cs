using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class SceneChange2 : MonoBehaviour
{
    public Image image;
    private void Start()
    {
        Invoke("Scene", 5f);
    }
    public void Scene()
    {
        StartCoroutine(FadeCoroutine());
        // The return to Start comes 3 s after the fade begins, 8 s after load.
        Invoke("Return", 3.0f);
    }
    public void Return()
    {
        SceneManager.LoadScene("Start");
    }
    IEnumerator FadeCoroutine()  //화면을 점차 변경하는 코루틴함수
    {
        float fadecount = 0; // 처음 변수값 설정

        while (fadecount < 1.0f)  // 값이 1보다 작으면 실행
        {
            fadecount += 0.01f;
            yield return new WaitForSeconds(0.01f);
            image.color = new Color(255, 255, 255, fadecount);  // 리턴받은 값으로 화면을 변경
        }
    }
}
