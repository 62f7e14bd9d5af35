using System;
using System.Collections.Generic;

public class ToolService : IToolService
{
    public IList<ToolInGame> GetAllToolsData() { throw new System.NotImplementedException(); }
    public int GetToolLevel(TOOL_TYPE toolType) { throw new System.NotImplementedException(); }
    public void UpgradeLevel(TOOL_TYPE toolType) { throw new System.NotImplementedException(); }
    public MyseriousBox GetMyseriousBox(int myseriousBoxId) { throw new System.NotImplementedException(); }
    public MyseriousBox BuyMyseriousBox() { throw new System.NotImplementedException(); }
    public MyseriousBox GetActiveMyseriousBox() { throw new System.NotImplementedException(); }
    public void UseMyseriousBox() { throw new System.NotImplementedException(); }
    public String[] GetNowActiveMyseriousBoxSkill() { throw new System.NotImplementedException(); }
    public void BuyMyseriousBoxIndex(int myseriousIndex) { throw new System.NotImplementedException(); }
    public float GetToolDuration(TOOL_TYPE toolType) { throw new System.NotImplementedException(); }
    public String GetToolIcon(TOOL_TYPE toolType) { throw new System.NotImplementedException(); }
    public int GetToolCount(TOOL_TYPE toolType) { throw new System.NotImplementedException(); }
    public void AddToolCount(TOOL_TYPE toolType, int delta) { throw new System.NotImplementedException(); }
}
