/*
 * What ServerCommunicator asks of a way of talking to the server (HTTP, WebSocket). The two
 * transports extend BaseServerCommMethod, which declares each of these as abstract.
 */
public interface ServerCommMethod
{
    string GetName();
    void ResetConnection();
    void EstablishConnection();
    void CloseConnection();
    void SendRequest(ServerRequestMessage request);
    void ResponseArrived(ServerResponseMessage response);
    void CommStateChanged(bool state);
    bool GetCommState();
}
