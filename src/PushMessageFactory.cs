/*
 * Builds the push implementation for "Android" or "IOS" and calls InitState on it before returning
 * it.
 */
using System;
using UnityEngine;

public class PushMessageFactory
{
    public static IPushMessage CreatePushMessage(string type)
    {
        IPushMessage pm = null;
        if (type.Equals("Android"))
        {
            pm = new PushMessage_Android();
        }
        else if (type.Equals("IOS"))
        {
            pm = new PushMessage_IOS();
        }
        pm.InitState();
        return pm;
    }
}
