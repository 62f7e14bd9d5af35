using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// Tool counts live in UserInfoService's tool store (keyed by the TOOL_TYPE's int); durations come
/// from ToolData (TOOL_TYPE name, seconds). The active mystery box is kept in prefs as its skill id.
/// </summary>
public class ToolService : IToolService
{
    public static string ACTIVE_MYSERIOUS_BOX_KEY = "ACTIVE_MYSERIOUS_BOX_KEY";

    private Dictionary<TOOL_TYPE, float> durations = new Dictionary<TOOL_TYPE, float>();

    public ToolService()
    {
        string[] lines = ((TextAsset)Resources.Load("ToolData")).text.Split('\n');
        for (int i = 1; i < lines.Length; i++) {
            string[] cols = lines[i].Trim().Split('\t');
            if (cols.Length < 2) continue;
            durations[(TOOL_TYPE)Enum.Parse(typeof(TOOL_TYPE), cols[0])] = float.Parse(cols[1], CultureInfo.InvariantCulture);
        }
    }

    public IList<ToolInGame> GetAllToolsData() { throw new System.NotImplementedException(); }
    public int GetToolLevel(TOOL_TYPE toolType) { throw new System.NotImplementedException(); }
    public void UpgradeLevel(TOOL_TYPE toolType) { throw new System.NotImplementedException(); }
    public MyseriousBox GetMyseriousBox(int myseriousBoxId) { throw new System.NotImplementedException(); }
    public MyseriousBox BuyMyseriousBox() { throw new System.NotImplementedException(); }
    public MyseriousBox GetActiveMyseriousBox() { throw new System.NotImplementedException(); }

    /// <summary>Spends the active mystery box; nothing happens when none is stored.</summary>
    public void UseMyseriousBox() { PlayerPrefs.SetString(ACTIVE_MYSERIOUS_BOX_KEY, "", true); }

    /// <summary>The active box's skill ids; empty when none is stored.</summary>
    public String[] GetNowActiveMyseriousBoxSkill()
    {
        string box = PlayerPrefs.GetString(ACTIVE_MYSERIOUS_BOX_KEY);
        return box == "" ? new String[0] : new String[] { box };
    }
    public void BuyMyseriousBoxIndex(int myseriousIndex) { throw new System.NotImplementedException(); }
    public float GetToolDuration(TOOL_TYPE toolType) { return durations[toolType]; }
    public String GetToolIcon(TOOL_TYPE toolType) { throw new System.NotImplementedException(); }
    public int GetToolCount(TOOL_TYPE toolType) { return ServiceFactory.SharedFactory.GetUserInfoService().GetToolCount((int)toolType); }
    public void AddToolCount(TOOL_TYPE toolType, int delta) { ServiceFactory.SharedFactory.GetUserInfoService().AddToolCount((int)toolType, delta); }
}
