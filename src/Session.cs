/*
 * Keeps protected network manager, connection and message-processor fields for subclasses; the
 * constructor leaves them null.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using Cross;
using NetSocket;
using NetSocket.Request;
using LitJson;
public class Session
{
    protected NetworkManager _netMgr;

    protected Connection _conn;

    protected List<MsgProcesser> _MsgVec;
    

    public Session()
    {
       
    }

}
