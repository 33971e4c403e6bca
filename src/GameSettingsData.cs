/*
 * Serializable settings record holding an install time string and a flag for saved install data.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

[Serializable]
public class GameSettingsData
{

    public string binaryInstallTime;

    public bool installDataSaved;
}
