/*
 * Static card id list read by InitCards; null until assigned.
 */
using System.Collections.Generic;
using UnityEngine;


public class CardLibrary
{
    public static List<uint> CardList;
}
