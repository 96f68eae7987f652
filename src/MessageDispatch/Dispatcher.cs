/*
 * Routes network messages to handlers by reflection. The first read of Portals scans the assembly
 * of Protocol_base for classes marked [MessagePortal] and maps each type number to one class,
 * recording any number claimed twice. Decode creates the class for a number and fills it from the
 * frame bytes. Dispatch then calls the handlers registered for that object's exact runtime type,
 * optionally filtered by a public tp field. Registration replaces earlier matching entries.
 * Handlers whose target is a destroyed Unity object are removed lazily by HandlerCount and
 * Dispatch.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using NetSocket.Request;
using UnityEngine;

namespace MessageDispatch
{
    /// <summary>
    /// 消息分发：消息类型号 → 协议类（[MessagePortal(type)]）→ 处理函数。
    /// 收到的一帧由协议类的 readbyte(BitsArray) 解出，再交给为该协议类注册的处理函数（主线程调用）。
    /// 注册：Dispatcher.Register&lt;s2c_x&gt;(OnX)；按子类型注册（协议类的 tp 字段等于给定值时才调用）：
    /// Dispatcher.Register&lt;s2c_ply_msg&gt;(10, OnX)。
    /// 数据模块的同一个处理方法只保留最后一次注册（模块重建时新对象接替旧对象）；
    /// MonoBehaviour 上的处理函数每个实例各自注册，实例被销毁后自动移除。
    /// </summary>
    public static class Dispatcher
    {
        /// <summary>
        /// With hasTp false, the handler is called for every message of its class. With hasTp true,
        /// it is called only when the message's tp field equals tp.
        /// </summary>
        private class Handler
        {
            public Delegate fn;
            public bool hasTp;
            public uint tp;
        }

        private static Dictionary<uint, Type> _portals;
        private static readonly List<string> _duplicates = new List<string>();
        private static readonly Dictionary<Type, List<Handler>> _handlers = new Dictionary<Type, List<Handler>>();
        /// <summary>
        /// Caches the public instance field "tp" per class, including null for classes without one,
        /// so reflection runs once per class.
        /// </summary>
        private static readonly Dictionary<Type, FieldInfo> _tpFields = new Dictionary<Type, FieldInfo>();
        private static readonly object _lock = new object();

        /// <summary>消息类型号 → 协议类（由 [MessagePortal] 建立）</summary>
        public static IDictionary<uint, Type> Portals
        {
            get
            {
                lock (_lock)
                {
                    if (_portals == null)
                    {
                        _buildPortals();
                    }
                    return _portals;
                }
            }
        }

        /// <summary>同一类型号被多个协议类标注时的说明（应为空）</summary>
        public static IList<string> Duplicates
        {
            get
            {
                IDictionary<uint, Type> p = Portals;
                // Portals is read first so the scan has run and _duplicates is filled.
                return _duplicates;
            }
        }

        private static void _buildPortals()
        {
            _portals = new Dictionary<uint, Type>();
            Type[] types;
            try
            {
                types = typeof(Protocol_base).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // If some types fail to load, the scan continues with the ones that did load.
                types = Array.FindAll(e.Types, t => t != null);
            }
            foreach (Type t in types)
            {
                // Inherited attributes are not considered, so a subclass of a marked class gets no
                // number of its own.
                MessagePortalAttribute attr = (MessagePortalAttribute)Attribute.GetCustomAttribute(t, typeof(MessagePortalAttribute), false);
                if (attr == null)
                {
                    continue;
                }
                Type old;
                // The first class found keeps the number. Later ones are logged and left out, in
                // the order GetTypes returns them.
                if (_portals.TryGetValue(attr.msg_type, out old))
                {
                    string err = "MessagePortal " + attr.msg_type + " on both " + old.Name + " and " + t.Name;
                    _duplicates.Add(err);
                    Debug.LogError(err);
                    continue;
                }
                _portals[attr.msg_type] = t;
            }
        }

        /// <summary>消息类型号对应的协议类，没有时为 null</summary>
        public static Type GetMessageClass(uint msgType)
        {
            Type t;
            Portals.TryGetValue(msgType, out t);
            return t;
        }

        /// <summary>协议类上 [MessagePortal] 的类型号，没有时为 0</summary>
        public static uint GetMessageType(Type cls)
        {
            MessagePortalAttribute attr = (MessagePortalAttribute)Attribute.GetCustomAttribute(cls, typeof(MessagePortalAttribute), false);
            return attr == null ? 0u : attr.msg_type;
        }

        /// <summary>注册处理函数：收到 T 时调用</summary>
        public static void Register<T>(Action<T> handler) where T : Protocol_base
        {
            _add(typeof(T), handler, false, 0);
        }

        /// <summary>按子类型注册：收到 T 且其 tp 字段等于 tp 时调用</summary>
        public static void Register<T>(uint tp, Action<T> handler) where T : Protocol_base
        {
            // Fails at registration time for a class without a public instance tp field, instead
            // of at dispatch time.
            if (_tpField(typeof(T)) == null)
            {
                throw new ArgumentException(typeof(T).Name + " has no tp field");
            }
            _add(typeof(T), handler, true, tp);
        }

        public static void Unregister<T>(Action<T> handler) where T : Protocol_base
        {
            if (handler == null)
            {
                return;
            }
            List<Handler> list;
            if (_handlers.TryGetValue(typeof(T), out list))
            {
                // Removes every entry with this method and target, whatever its tp filter.
                list.RemoveAll(h => h.fn.Method == handler.Method && ReferenceEquals(h.fn.Target, handler.Target));
            }
        }

        /// <summary>为协议类 cls 注册的处理函数个数（已销毁对象上的不计）</summary>
        public static int HandlerCount(Type cls)
        {
            List<Handler> list;
            if (!_handlers.TryGetValue(cls, out list))
            {
                return 0;
            }
            // Entries with destroyed targets are removed before counting.
            list.RemoveAll(_isDead);
            return list.Count;
        }

        private static void _add(Type cls, Delegate handler, bool hasTp, uint tp)
        {
            if (handler == null)
            {
                throw new ArgumentNullException("handler");
            }
            if (GetMessageType(cls) == 0)
            {
                Debug.LogWarning("MessageDispatch: " + cls.Name + " has no [MessagePortal]; its handler is never called by the network");
            }
            List<Handler> list;
            if (!_handlers.TryGetValue(cls, out list))
            {
                list = new List<Handler>();
                _handlers[cls] = list;
            }
            // 数据模块（非引擎对象）：同一方法只留最新对象的注册；界面（MonoBehaviour）可多个实例同时注册，销毁后自动移除
            bool perInstance = handler.Target is UnityEngine.Object;
            Type targetType = handler.Target == null ? null : handler.Target.GetType();
            // An entry is replaced when its method and tp filter match. For a Unity object target
            // it must be the same instance, otherwise any target of the same runtime type, or a
            // null target for static methods, matches. For example, a recreated data module's OnX
            // replaces the old module's OnX.
            list.RemoveAll(h => h.fn.Method == handler.Method && h.hasTp == hasTp && h.tp == tp
                && (perInstance ? ReferenceEquals(h.fn.Target, handler.Target)
                                : (h.fn.Target == null ? null : h.fn.Target.GetType()) == targetType));
            list.Add(new Handler { fn = handler, hasTp = hasTp, tp = tp });
        }

        private static bool _isDead(Handler h)
        {
            UnityEngine.Object uo = h.fn.Target as UnityEngine.Object;
            // Unity's overloaded == reports a destroyed object as null while the reference is
            // still set. Targets that are not Unity objects never count as dead.
            return !ReferenceEquals(uo, null) && uo == null;
        }

        private static FieldInfo _tpField(Type cls)
        {
            FieldInfo f;
            if (!_tpFields.TryGetValue(cls, out f))
            {
                f = cls.GetField("tp", BindingFlags.Public | BindingFlags.Instance);
                _tpFields[cls] = f;
            }
            return f;
        }

        /// <summary>把一帧的数据按类型号解成协议对象；未知类型返回 null</summary>
        public static Protocol_base Decode(uint msgType, byte[] data)
        {
            Type cls = GetMessageClass(msgType);
            if (cls == null)
            {
                return null;
            }
            // Needs a parameterless constructor on the protocol class. A null data array is read
            // as an empty frame.
            Protocol_base msg = (Protocol_base)Activator.CreateInstance(cls);
            BitsArray bits = new BitsArray();
            bits.set_byte_ary(data ?? new byte[0]);
            msg.readbyte(bits);
            return msg;
        }

        /// <summary>把协议对象交给为其类注册的处理函数，返回调用的个数</summary>
        public static int Dispatch(Protocol_base msg)
        {
            if (msg == null)
            {
                return 0;
            }
            List<Handler> list;
            if (!_handlers.TryGetValue(msg.GetType(), out list))
            {
                return 0;
            }
            list.RemoveAll(_isDead);
            // The snapshot lets handlers register or unregister during dispatch without changing
            // this loop.
            Handler[] current = list.ToArray();
            FieldInfo tpField = null;
            uint tp = 0;
            int called = 0;
            foreach (Handler h in current)
            {
                if (h.hasTp)
                {
                    if (tpField == null)
                    {
                        tpField = _tpField(msg.GetType());
                        // tp is read once per dispatch, only when some handler filters on it. The
                        // unchecked cast means, for example, a field value of -1 compares as
                        // 4294967295.
                        tp = unchecked((uint)Convert.ToInt64(tpField.GetValue(msg)));
                    }
                    if (tp != h.tp)
                    {
                        continue;
                    }
                }
                // Checked again because an earlier handler in this loop may have destroyed this
                // target.
                if (_isDead(h))
                {
                    continue;
                }
                // Counted before the call, so a handler that throws still counts.
                called++;
                try
                {
                    h.fn.DynamicInvoke(msg);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogError("MessageDispatch: " + msg.GetType().Name + " handler " + h.fn.Method.Name + " failed: " + e.InnerException);
                }
            }
            return called;
        }
    }
}
