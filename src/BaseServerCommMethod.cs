/// <summary>
/// Base for server communication methods that stores a connection address and a display name;
/// ToString returns that name, while connecting, closing, sending requests, handling responses and
/// reporting connection state are left to subclasses.
/// </summary>
public abstract class BaseServerCommMethod : ServerCommMethod
{
    protected string connIp;
    protected string name;

    public BaseServerCommMethod(string connIp, string name)
	{
        this.connIp = connIp;
        this.name = name;
	}

    public string GetName()
    {
        return name;
    }

    public override string ToString()
    {
        return GetName();
    }

    public abstract void ResetConnection();
    public abstract void EstablishConnection();
    public abstract void CloseConnection();
    public abstract void SendRequest(ServerRequestMessage request);
    public abstract void ResponseArrived(ServerResponseMessage response);
    public abstract void CommStateChanged(bool state);
    public abstract bool GetCommState();
}
