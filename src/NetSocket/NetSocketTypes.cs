/*
 * Declares the delegate types a socket client raises for connection changes, written bytes, errors
 * and received data, plus the map object kinds and the request interface that messages implement.
 * Received data arrives either as raw bytes, as a BitsArray with a command id, or as a dictionary
 * of Cross.Variant keyed by uint.
 */
using System.Collections.Generic;

namespace NetSocket
{
    public delegate void ConnectionDelegate();

    public delegate void DisConnectionDelegate();

    public delegate void OnClientConnected();

    public delegate void OnClientDataWrite(byte[] buff);

    public delegate void OnClientErrorLog(string str, string type);

    /// <summary>
    /// Has the same signature as OnClientRevcTypeData, but C# delegate types do not convert into
    /// each other, so a handler must be created as the exact type it is assigned to.
    /// </summary>
    public delegate void OnClientRevcFullTypeData(Dictionary<uint, Cross.Variant> data, NetSocket.Request.Iclient_requst icr);

    public delegate void OnClientRevcRpcData(BitsArray data, uint cmd_id, NetSocket.Request.Iclient_requst icr);

    public delegate void OnClientRevcTypeData(Dictionary<uint, Cross.Variant> data, NetSocket.Request.Iclient_requst icr);

    public delegate void OnConfigLoadComplate(byte[] buff);

    public delegate void OnDataWriteDelegate(byte[] msg);

    public delegate void OnErrorDelegate(string error);

    public delegate void OnFullTypeDataDelegate(Dictionary<uint, Cross.Variant> data);

    public delegate void OnRpcDataDelegate(byte[] msg);

    public delegate void OnTypeDataDelegate(Dictionary<uint, Cross.Variant> data);

    /// <summary>
    /// t_max is 6, equal to the number of values before it (0 through 5).
    /// </summary>
    public enum map_object_type
    {
        t_error = 0,
        t_player = 1,
        t_monster = 2,
        t_dropitem = 3,
        t_hookitem = 4,
        t_npc = 5,
        t_max = 6,
    }
}

namespace NetSocket.Request
{
    /// <summary>
    /// Every readbyte overload returns an Iclient_requst, so a call's result can be used directly
    /// as the filled request.
    /// </summary>
    public interface Iclient_requst
    {
        byte[] writebyte();

        Iclient_requst readbyte(object buff);

        Iclient_requst readbyte(Cross.Variant buff);

        Iclient_requst readbyte(BitsArray buff);
    }
}
