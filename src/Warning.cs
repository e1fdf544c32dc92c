/*
 * Shows a landscape or portrait warning panel to fit the screen at start, then hides its whole
 * object after 2.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Warning : MonoBehaviour
{
    public GameObject warningLand;
    public GameObject warningPort;

    public Text ruanzhu_text;
    public Text gongsi_text;

    // Use this for initialization
    void Start()
    {
        // Width must strictly exceed height for landscape; a square screen gets the portrait
        // panel.
        if (Screen.width > Screen.height)
        {
            warningLand.SetActive(true);
            warningPort.SetActive(false);

        }
        else
        {
            warningLand.SetActive(false);
            warningPort.SetActive(true);
        }
        StartCoroutine(delayHide());
    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator delayHide()
    {
        yield return new WaitForSeconds(2.5f);
        this.gameObject.SetActive(false);
    }
}
