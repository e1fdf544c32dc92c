/*
 * Forwards app pause, resume and quit to the analytics SDK from an object kept alive across scene
 * loads.
 */
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// 监听Unity生命周期
/// </summary>
public class UmengAndroidLifeCycleCallBack : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad(transform.gameObject);
	}

	void OnApplicationPause(bool isPause)
	{
		if (isPause)
		{
			Umeng.Analytics.onPause();
		}
		else
		{
			Umeng.Analytics.onResume();
		}
	}

	void OnApplicationQuit()
	{
		Umeng.Analytics.onKillProcess();
	}
}
