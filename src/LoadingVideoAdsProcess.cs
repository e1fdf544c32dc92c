/*
 * Singleton overlay that shows an ad-loading panel and hides it again one second after
 * ProcessLoadingResult. On first access it is created from CytarenSdk.Instance.loadingAdPref and
 * kept across scene loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingVideoAdsProcess : MonoBehaviour
{

    public GameObject loading_result;
    public GameObject loading_ads;

    private static LoadingVideoAdsProcess _instance;
    public static LoadingVideoAdsProcess Instance
    {
        get
        {
            // Unity's null check also catches a destroyed instance, so the next access builds a
            // fresh one.
            if (_instance == null)
            {
                _instance = Instantiate(CytarenSdk.Instance.loadingAdPref);
                DontDestroyOnLoad(_instance);
            }
            return _instance;
        }
    }

    void OnEnable()
    {

    }
 
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ResetLoadingHint()
    {
        loading_result.GetComponent<Text>().text = "The Video is Loading... \n Please Wait !";
    }

    public void DisableLoadingResult()
    {
        loading_ads.SetActive(false);
    }

    public void ProcessLoadingResult(bool _isFail, bool isCn = false)
    {
        if (_isFail)
        {
            // The failure text stays on the label until ResetLoadingHint restores the loading
            // text.
            string tmpResult = isCn ? "视频加载失败!!" : "Video Loading Fail !!";
            loading_result.GetComponent<Text>().text = tmpResult;
        }

        loading_ads.SetActive(true);

        // Each call starts its own coroutine, and each one hides the panel a second after its own
        // start.
        StartCoroutine(DisableLoadingAdsUI());
    }

    IEnumerator DisableLoadingAdsUI()
    {
        yield return new WaitForSeconds(1);
        loading_ads.SetActive(false);
    }
}
