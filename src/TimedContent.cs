/*
 * A MonoBehaviour whose Start and Update are empty, so adding it has no runtime effect.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using UnityEngine;

public class TimedContent : MonoBehaviour {

	
	void Start()
    {
    }


    void Update()
	{
	
	}
}
