/*
 * Shows an agreement dialog at start unless the "YinSi" PlayerPrefs flag is 1, which acceptance
 * sets. Each Show method wires Refuse and Accept listeners, then activates the dialog and optional
 * background; a click hides them, runs its callback and clears both buttons' listeners. Default
 * refusal quits the app after one second. TextButton and ReturnButton open and close a separate
 * content panel.
 */
using DG.Tweening;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ProtocolController : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake only; later instances leave it pointing at the first one.
    /// </summary>
    public static ProtocolController Instance;

    [Header("Others")]
    public GameObject bg;
    [Header ("Dialog")]
    public GameObject Dialog;       //弹"框"
    public Button TextButton;      //查看协议/政策
    public Button RefuseButton;
    public Button AcceptButton;
    [Header ("Content")]    
    public GameObject Content;
    public Button ReturnButton;

    private void Awake()
    {
        TextButton.onClick.AddListener(ShowContent);
        ReturnButton.onClick.AddListener(OnReturn);
        if (Instance == null)
        {
            Instance = this;
        }
        
        
    }

    private void Start()
    {
        if (PlayerPrefs.GetInt("YinSi", 0) != 1)
        {
            ShowDialog();
        }
    }

    private void Show()
    {
        Dialog.SetActive(true);
        if (bg != null)
        {
            bg.SetActive(true);
        }
    }

    public void ShowDialog()
    {
        SetBottomButtonsLisener();
        Show();
    }
    //自定义同意逻辑
    public void ShowDialg(UnityEngine.Events.UnityAction OnAccept)
    {
        // Passing OnCustomRefuse explicitly gives the same quit behaviour as the default refusal.
        SetBottomButtonsLisener(OnCustomRefuse, OnAccept);
        Show();
    }
    //完全自定义点击逻辑
    public void ShowDialog(UnityEngine.Events.UnityAction OnRefuse,UnityEngine.Events.UnityAction OnAccept)
    {
        SetBottomButtonsLisener(OnRefuse, OnAccept);
        Show();
    }

    private void OnCustomRefuse()
    {
        Debug.Log("游戏将在1秒后关闭...");
        CytarenSdk.showToast("游戏将在1秒后关闭...");
        // Quits after a one-second coroutine wait; WaitForSeconds uses scaled time, so a zero time
        // scale postpones the quit indefinitely.
        StartCoroutine(DoLater(()=> { Debug.Log("Quit !!!!!!");Application.Quit();},1));
    }

    IEnumerator DoLater(UnityEngine.Events.UnityAction action,float secends)
    {
        yield return new WaitForSeconds(secends);
        action();
    }

    private void SetBottomButtonsLisener(UnityEngine.Events.UnityAction OnRefuse=null ,UnityEngine.Events.UnityAction OnAccept=null)
    {
        // Listeners are added rather than replaced, so each Show call made before a click adds
        // another set.
        if (OnRefuse == null)
        {
            RefuseButton.onClick.AddListener(() => {
                HideDialog();
                OnCustomRefuse();

                // RemoveAllListeners drops only runtime listeners, not Inspector ones; clearing
                // both buttons makes each wiring fire once.
                RefuseButton.onClick.RemoveAllListeners();
                AcceptButton.onClick.RemoveAllListeners();
            });
        }
        else
        {
            RefuseButton.onClick.AddListener(() => {
                HideDialog();
                OnRefuse();

                RefuseButton.onClick.RemoveAllListeners();
                AcceptButton.onClick.RemoveAllListeners();
            });
        }

        if (OnAccept == null)
        {
            AcceptButton.onClick.AddListener(() => {
               
                PlayerPrefs.SetInt("YinSi", 1);
                HideDialog();

                RefuseButton.onClick.RemoveAllListeners();
                AcceptButton.onClick.RemoveAllListeners();
            });
        }
        else
        {
            AcceptButton.onClick.AddListener(() => {
                
                HideDialog();
                OnAccept();
                // The flag is saved after OnAccept returns, so an exception in the callback leaves
                // it unset.
                PlayerPrefs.SetInt("YinSi", 1);
                RefuseButton.onClick.RemoveAllListeners();
                AcceptButton.onClick.RemoveAllListeners();
            });
        }
    }

    

    private void HideDialog()
    {
        Dialog.SetActive(false);
        if (bg != null)
        {
            bg.SetActive(false);
        }
    }

    

    private void ShowContent()
    {
        Content.SetActive(true);      
    }
    private void OnReturn()
    {
        Content.SetActive(false);
    }
	/// <summary>
	/// Opens the content panel alone, hiding dialog and background without touching button
	/// listeners; OnReturn afterwards only hides the content.
	/// </summary>
	public void ShowContentInGame()
	{	
		if (bg != null)
		{
			bg.SetActive(false);
		}
		Dialog.SetActive(false);
        Content.SetActive(true);
    }
}
