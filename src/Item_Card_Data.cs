/*
 * Plain data holder with two lists: cards and fetched cards.
 */
using System.Collections.Generic;

public class item_card_data
{
    public List<msg_cards> cards;
    public List<msg_fetched_cards> fetched_cards;
}
