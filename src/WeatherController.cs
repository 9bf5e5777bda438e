/*
 * Drives a weather menu and the current floor's sky. PushButton toggles between OpenButton and
 * CloseButton. These start coroutines that slide each child of the WeatherButton group one at a
 * time, 0.2 seconds apart, and set weatherButtonAniming while they run so that a press during a
 * slide is ignored. The sky methods send one index to every BackgroundBlending under the floor's
 * BGSkyGroup: 0 for day, 1 for sunset, 2 for night. ToRainyDay toggles the floor's rain particles
 * and this object's rain sound together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class WeatherController : MonoBehaviour
{
    private Transform weatherButton;        // 날씨 버튼들을 선언합니다. 

    public float buttonSpace;               // 버튼들 간격을 선언합니다.
    private bool isOpen;                    // 버튼이 열려 있는지 판단합니다.
    private ParticleSystem rainPtc;                 // 비 파티클을 선언합니다.

    public Transform camFrontSprite;        // 카메라 스프라이트 선언합니다.

    public bool weatherButtonAniming;

    private void Start()
    {
        // Start must run before the menu is opened or closed, because the coroutines read this
        // child group.
        weatherButton = JungangJojulja._Instance.transform.Find("GUI/Button/WeatherButton");    // 날씨 버튼을 설정합니다.
    }

    public void PushButton()       // 버튼을 누르면 버튼이 열리거나 닫힙니다.
    { 
        if (JungangJojulja._Instance.m_Camera.curSceneLocked) return;  // 현재 씬이 잠겨있을 경우 열리지 않게 합니다. 

        if (!isOpen)                // 버튼이 닫혀있다면 엽니다.
        {
            OpenButton();
        }
        else                        // 버튼이 열려있다면 닫습니다.
        {
            CloseButton();
        }
    }

    public void OpenButton()              // 버튼을 엽니다.
    {
        // In ad mode 0 an ad routine is requested on every open call, including one that the
        // animation check below then ignores.
        if(JungangJojulja._Instance.localData.GetAdsMode() == 0)    // 애드몹의 보여주는 모드가 켜진 상황에서
        {
            AdmobJojulja.Instance.ShowAdRoutine();
        }

        if (!weatherButtonAniming)    // 현재 버튼이 애니메이션 중 일때 여러번 눌리는 현상을 방지합니다.
        {
            // isOpen changes only when a slide actually starts, so an ignored press leaves the
            // menu state unchanged.
            isOpen = true;
            StartCoroutine(OpenButtonCo());
        }
    }

    public void CloseButton()            // 버튼을 닫습니다.
    {
        if (!weatherButtonAniming)        // 현재 버튼이 애니메이션 중 일때 여러번 눌리는 현상을 방지합니다.
        {
            isOpen = false;
            StartCoroutine(CloseButtonCo());
        }
    }

    public void ToNight()   // 밤
    {
        Transform nowBgSkyGroup = JungangJojulja._Instance.m_Camera.GetCurrentFloorObject().transform.Find("BGSkyGroup");
        for (int i = 0; i < nowBgSkyGroup.childCount; i++)
        {
            nowBgSkyGroup.GetChild(i).GetComponent<BackgroundBlending>().ChangeBg(2);
        }
        
    }

    public void ToDayTime()
    {
        Transform nowBgSkyGroup = JungangJojulja._Instance.m_Camera.GetCurrentFloorObject().transform.Find("BGSkyGroup");
        for (int i = 0; i < nowBgSkyGroup.childCount; i++)
        {
            nowBgSkyGroup.GetChild(i).GetComponent<BackgroundBlending>().ChangeBg(0);
        }
    }

    public void ToSunSet()
    {
        Transform nowBgSkyGroup = JungangJojulja._Instance.m_Camera.GetCurrentFloorObject().transform.Find("BGSkyGroup");
        for (int i = 0; i < nowBgSkyGroup.childCount; i++)
        {
            nowBgSkyGroup.GetChild(i).GetComponent<BackgroundBlending>().ChangeBg(1);
        }
    }

    public void ToRainyDay()
    {
        rainPtc = JungangJojulja._Instance.m_Camera.GetCurrentFloorObject().transform.Find("RainParticle").GetComponent<ParticleSystem>();

        // The particle state decides both actions, which keeps the rain sound in step with the
        // rain.
        if (rainPtc.isPlaying)
        {
            transform.Find("RainSound").GetComponent<AudioSource>().Stop();
            rainPtc.Stop();

        }
        else
        {
            transform.Find("RainSound").GetComponent<AudioSource>().Play();
            rainPtc.Play();
        }
    }

    private IEnumerator OpenButtonCo()     // 날씨 버튼을 엽니다.
    {
        weatherButtonAniming = true;

        for (int i = 0; i < weatherButton.childCount; i++)
        {
            yield return new WaitForSeconds(0.2f);
            GameObject curButton = weatherButton.GetChild(i).gameObject;
            curButton.GetComponent<BoxCollider>().enabled = true;                     // 버튼에 박스 콜라이더를 활성화 합니다.
            // Example: with buttonSpace 100, child 0 slides to local x -100 and child 2 to local x
            // -300.
            float curTargetX = buttonSpace * (i + 1);                                    // 기존의 위치에서 버튼 간 간격만큼 더 떨어져야합니다. 
            TweenPosition.Begin(curButton, 0.3f, new Vector3(-curTargetX, curButton.transform.localPosition.y, curButton.transform.localPosition.z)); 
        }

        // The flag clears right after the last tween starts, about 0.2 seconds per child after the
        // open began, while that tween still has 0.3 seconds to run.
        weatherButtonAniming = false;

        yield return null;
    }

    private IEnumerator CloseButtonCo()     // 날씨 버튼을 닫습니다.
    {
        weatherButtonAniming = true;

        // Closes in reverse order, last child first, so the button with the largest offset returns
        // first.
        for (int i = weatherButton.childCount; i > 0; i--)
        {
            yield return new WaitForSeconds(0.2f);
            GameObject curButton = weatherButton.GetChild(i - 1).gameObject;
            // Disabling the collider stops a closed button from receiving touches.
            curButton.GetComponent<BoxCollider>().enabled = false;                     // 버튼에 박스 콜라이더를 비활성화 합니다.
            TweenPosition.Begin(curButton, 0.3f, new Vector3(0, curButton.transform.localPosition.y, curButton.transform.localPosition.z));
        }

        weatherButtonAniming = false;

        yield return null;
    }
}
