using UnityEngine;
using System.Collections;

public class Intro : MonoBehaviour
{
    Transform Logo;
    Transform StartButton;
    Transform Fade;

    public Transform IntroParent;
    public AudioSource ButtonClick;

    public Transform Promotion;

	// Use this for initialization
	void Start ()
    {
        Logo = transform.Find("Logo");
        StartButton = transform.Find("StartButton");
        Fade = transform.Find("Fade");

        Fade.GetComponent<Fader>().FadeToAlpha(null);

        StartCoroutine(OpenPromotionCo());
	}

    public void PushStart()
    {
        ButtonClick.PlayOneShot(ButtonClick.clip);
        StartCoroutine(LoadingSceneCo());
    }

    public void PushRefresh()
    {
        if (JungangJojulja._Instance != null)
        {
            StartCoroutine(RefreshCo());
        }
    }

    public void PushPromotion()
    {
        StartCoroutine(PushPromotionCo());
    }

    public void PushClosePromotion()
    {
        StartCoroutine(PushClosePromotionCo());
    }

    IEnumerator RefreshCo()
    {
        yield return new WaitForSeconds(0.5f);
        if (JungangJojulja._Instance != null)
        {
            JungangJojulja._Instance.sceneJojulja.RemoveAllScene();
            Destroy(JungangJojulja._Instance.sceneJojulja.GetCurLevelTransform().gameObject);
            Destroy(JungangJojulja._Instance.transform.parent.gameObject);
        }
        yield return null;
    }

    IEnumerator LoadingSceneCo()
    {
        Fade.GetComponent<Fader>().FadeToBlack(null);
        yield return new WaitForSeconds(0.5f);

        if (JungangJojulja._Instance != null)
        {
            Destroy(IntroParent.gameObject);
            JungangJojulja._Instance.transform.parent.gameObject.SetActive(true);
            JungangJojulja._Instance.sceneJojulja.InitLevelAdLock();

            if (JungangJojulja._Instance.localData.GetAdsMode() == 0)
            {
                AdmobJojuljaBanner.Instance.gameObject.SetActive(true);
                JungangJojulja._Instance.bannerBar.gameObject.SetActive(true);
            }

            JungangJojulja._Instance.Bgm.OnBg();

            JungangJojulja._Instance.Gui.Find("Button").gameObject.SetActive(true);
            JungangJojulja._Instance.sceneJojulja.GetCurLevelTransform().gameObject.SetActive(true);
        }
        else
        {
            Application.LoadLevel("Loading");
        }
        yield return null;
    }

    IEnumerator OpenPromotionCo()
    {
        yield return new WaitForSeconds(3f);

        Promotion.gameObject.SetActive(false);
        yield return null;
    }

    IEnumerator PushClosePromotionCo()
    {
        yield return new WaitForSeconds(0.1f);

        Promotion.gameObject.SetActive(false);
        yield return null;
    }

    IEnumerator PushPromotionCo()
    {
        yield return new WaitForSeconds(0.1f);


#if UNITY_EDITOR
        Debug.Log("open Store");
#else
        Debug.Log("open Store");
		Application.OpenURL("market://details?id=com.Dormevik.DormevikHospital");
#endif

        yield return null;
    }

	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
	}
}
