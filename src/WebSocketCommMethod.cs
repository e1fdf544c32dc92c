/*
 * Server channel that keeps a list of pending requests and two flags tracking whether a socket is
 * opening or live. Requests that cannot go out are queued, with at most one per message type. When
 * the socket opens, the open handler hands the state change to Unity's main thread, marks the
 * socket live and then drains the queue. EstablishConnection and ResetConnection share the two
 * flags, so an attempt left in the opening state blocks new attempts until a reset.
 */
using System.Collections.Generic;
using UnityEngine;

public class WebSocketCommMethod : BaseServerCommMethod  {

    /// <summary>
    /// Pending requests in arrival order; AddRequestToQueue keeps at most one entry per
    /// MessageType.
    /// </summary>
    private List<ServerRequestMessage> requestQueue;
    
    /// <summary>
    /// Blocks a second open attempt while one is under way.
    /// </summary>
    private bool isOpeningSocket = false;
    
    /// <summary>
    /// Starts true because no socket is live yet; only OnSocketOpen clears it.
    /// </summary>
    private bool isSocketDead = true;

    public WebSocketCommMethod(string connIp, string name) : base(connIp, name) {
        requestQueue = new List<ServerRequestMessage>();
    }

    public override bool GetCommState() {
        return true;
    }

    public override void ResetConnection() {
        isOpeningSocket = false;
        isSocketDead = true;
    }

    public override void SendRequest(ServerRequestMessage request) {
        if (!GetCommState()) {
            // The request is queued instead of sent, and the Crashlytics log records whether the
            // queue accepted it or dropped it as a duplicate.
            bool enqueueResult = AddRequestToQueue(request);
            CrashManager.LogCrashlytics("Enqueueing message of type " + request.MessageType + ". result: " +
                                        enqueueResult);
            return;
        }

        CrashManager.LogCrashlytics("Sending message of type " + request.MessageType);
    }

    /// <summary>
    /// Adds the provided request to the queue, unless there already is a request of the same type queued.
    /// </summary>
    /// <param name="request"></param>
    /// <returns>True if the request was enqueued, false otherwise.</returns>
    private bool AddRequestToQueue(ServerRequestMessage request) {
        if (request == null) {
            return false;
        }

        // only add specific types once
        foreach (var queuedRequest in requestQueue) {
            // A queued request of the same type makes the new one a duplicate, so the earlier
            // request is kept and the new one is dropped.
            if (queuedRequest.MessageType != request.MessageType)
                continue;

            Debug.Log("Will not enqueue request of type " + request.MessageType +
                      ", as it is already enqueued.");
            return false;
        }

        requestQueue.Add(request);

        return true;
    }

    /// <summary>
    /// Remove all queued requests of the specified type. Usually this is occurring after receiving an error response.
    /// </summary>
    /// <param name="requestType"></param>
    private void RemoveRequestsOfType(ServerMessageType requestType) {
        // Walks backwards so that RemoveAt does not shift entries still to be checked; null
        // entries are skipped and stay in the list.
        for (var i = requestQueue.Count - 1; i >= 0; i--) {
            var socketMessage = requestQueue[i];

            if (socketMessage == null || socketMessage.MessageType != requestType) {
                continue;
            }
            requestQueue.RemoveAt(i);
        }
    }

    /// <summary>
    /// Send all currently queued requests and dequeue them.
    /// </summary>
    private void ProcessRequestQueue() {
        if (!GetCommState()) {
            return;
        }

        for (var i = 0; i < requestQueue.Count; i++) {
            var req = requestQueue[i];

            if (req == null) {
                continue;
            }
        }
        
        requestQueue.Clear();
    }

    /// <summary>
    /// Makes sure the connection is established...
    /// </summary>
    public override void EstablishConnection() {

        // check if already opened or while opening
        if (!isSocketDead || isOpeningSocket) {
            // Returns when a socket is already live or an attempt is in progress; OnSocketOpen or
            // ResetConnection must clear the opening flag before another attempt can start.
            return;
        }
        isOpeningSocket = true;

        var httpUrl = ServerSettings.GetWsUrl();
        Debug.Log("Attempting to connect at : " + httpUrl);
	}

    private void OnSocketOpen(object sender, System.EventArgs args) {
        Debug.Log("Server socket opened");

        try {
            // The state change is wrapped in a coroutine and queued on UnityMainThreadDispatcher,
            // so CommStateChanged and the ServerCommunicator it notifies run on Unity's main
            // thread; a failure to enqueue is only logged.
            UnityMainThreadDispatcher.Instance().Enqueue(OnSocketChange(true));
        }
        catch (System.Exception e) {
            Debug.LogError("Error enqueuing socket opening to the main thread! " + e.Message);
        }

        // The flags are updated even if the dispatch failed, so the queue below is still drained
        // with the socket marked live.
        isOpeningSocket = false;
        isSocketDead = false;

        //process queued requests
        ProcessRequestQueue();
    }


    private System.Collections.IEnumerator OnSocketChange(bool opened) {

        CommStateChanged(opened);

        yield return null;
    }

    public override void CloseConnection() {

    }

    public override void ResponseArrived(ServerResponseMessage response) {
        ServerResponseHandler.Instance.HandleResponse(response);
    }

    public override void CommStateChanged(bool flag) {
        ServerCommunicator.Instance.CommunicationChange(flag);
    }
}
