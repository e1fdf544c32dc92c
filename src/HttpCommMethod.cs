/*
 * Sends each server request as a JSON POST from a coroutine queued on Unity's main thread, and
 * passes the parsed reply to ServerResponseHandler. Connection setup, reset and close do nothing,
 * and the channel always reports itself connected.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

public class HttpCommMethod : BaseServerCommMethod
{
    string sessionCookie;

    public HttpCommMethod(string connIp, string name)
        : base(connIp, name)
    {
        // Built once per instance from the device id, then sent as the cookie header on every
        // request.
        sessionCookie = string.Format("sessionid={0}", ServerSettings.GetDeviceId());
    }

    public override void CommStateChanged(bool state)
    {

    }

    public override void EstablishConnection()
    {

        CommStateChanged(true);
    }

    public override void ResetConnection()
    {

    }

    public override void CloseConnection()
    {

    }

    public override void ResponseArrived(ServerResponseMessage response)
    {
        ServerResponseHandler.Instance.HandleResponse(response);
    }

    public override void SendRequest(ServerRequestMessage request)
    {
        UnityMainThreadDispatcher.Instance().Enqueue(SMessage(request));
    }

    IEnumerator SMessage(ServerRequestMessage request)
    {
        // In tests or the editor, the coroutine waits one frame before building the request.
        if (HossimSettings.IsTesting || Application.isEditor)
        {
            yield return null;
        }
        string jsonData = request.ToJson();
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Content-Type", "application/json");
        byte[] data = System.Text.Encoding.UTF8.GetBytes(jsonData);

        headers.Add("cookie", sessionCookie);

        string serverUrl = connIp;

        WWW www = new WWW(serverUrl, data, headers);
        yield return www;
        // An error is only logged; any non-null body is still parsed and dispatched below, and the
        // request is disposed either way.
        if (www.error != null)
        {
            Debug.LogError(www.error);
            CrashManager.LogCrashlytics(www.error);
        }
        if (www.text != null)
        {
            ServerResponseMessage message = ServerResponseMessage.GetResponse(www.text);
            ResponseArrived(message);
        }
        www.Dispose();
    }

    public override bool GetCommState()
    {
        return true;
    }

}
