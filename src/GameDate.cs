/*
 * One level record from JSON; fields stay strings, parsed where used.
 */
using System;
using UnityEngine;
[Serializable]
public class GameDate
{
    public string Id;
    public string Type;
    public string num;
    public string ischu;
    public string math;
}
