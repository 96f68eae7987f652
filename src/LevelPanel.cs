/*
 * Declares one static method taking a uint id and four optional arguments.
 */
using UnityEngine;
using LitJson;
public class LevelPanel
{
    public static void EntetScprit(uint ltpid, int npcid=0, int diff=1, bool buy_enter_lvl = false, bool isOffline = false)
    {

    }
}
