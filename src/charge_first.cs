/*
 * Plain data holder pairing a uint total with a list of cards.
 */
using System.Collections.Generic;

public class charge_first
{
    public uint tcyb;
    public List<msg_cards> cards;
}
