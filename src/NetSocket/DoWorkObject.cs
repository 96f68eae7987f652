/*
 * Plain data holder grouping two byte buffers, a request object and a message type.
 */
using NetSocket.Request;
using UnityEngine;

namespace NetSocket
{
    public class DoWorkObject
    {
        public byte[] obj ;
        public byte[] structbuff ;
        public Iclient_requst icr ;
        public ushort mess_type ;
    }
}
