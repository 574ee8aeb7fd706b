/*
 * Wrapper giving JsonUtility an object holding the level list in GamesData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GameDateList
{
    public List<GameDate> GamesData;
}
