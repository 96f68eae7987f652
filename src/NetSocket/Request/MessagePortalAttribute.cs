/*
 * Attribute carrying one read-only ushort message type number. It can be placed only on classes,
 * at most once per class, and subclasses do not inherit it.
 */
using System;

namespace NetSocket.Request
{
    /// <summary>
    /// 服务器消息入口：标在 s2c_* 协议类上，指明该类解的消息类型号。
    /// MessageDispatch.Dispatcher 按它把收到的消息类型映射到协议类。
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class MessagePortalAttribute : Attribute
    {
        public readonly ushort msg_type;

        public MessagePortalAttribute(ushort type)
        {
            msg_type = type;
        }
    }
}
