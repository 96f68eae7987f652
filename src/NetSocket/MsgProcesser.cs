/*
 * Decodes one received frame by its message type into a protocol object and passes it to
 * MessageDispatch. A decode exception or an unknown type is logged and returns null, and nothing
 * is dispatched in either case.
 */
using NetSocket.Request;
using UnityEngine;

namespace NetSocket
{
    /// <summary>
    /// 主线程上处理收到的一帧：按类型号用协议类的 readbyte 解出消息（DoWorkObject.icr），交给 MessageDispatch 分发。
    /// </summary>
    public class MsgProcesser
    {
        public Protocol_base Process(DoWorkObject work)
        {
            Protocol_base msg;
            try
            {
                msg = MessageDispatch.Dispatcher.Decode(work.mess_type, work.structbuff);
            }
            catch (System.Exception e)
            {
                Debug.LogError("MsgProcesser: message " + work.mess_type + " failed to decode: " + e.Message);
                return null;
            }
            if (msg == null)
            {
                Debug.LogWarning("MsgProcesser: unknown message type " + work.mess_type);
                return null;
            }
            // icr is set only after a successful decode, so a frame that fails leaves the work
            // item's icr untouched.
            work.icr = msg;
            MessageDispatch.Dispatcher.Dispatch(msg);
            return msg;
        }
    }
}
