/*
 * Declares tool operations keyed by TOOL_TYPE (level, upgrade, duration, icon, count), plus
 * mysterious box purchase, activation and skill lookup.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public interface IToolService
{

    //获取所有Tool信息
    IList<ToolInGame> GetAllToolsData();

    //获取道具等级
    int GetToolLevel(TOOL_TYPE toolType);  

    //道具升级
    void UpgradeLevel(TOOL_TYPE toolType);

    //获取神秘道具信息
    MyseriousBox GetMyseriousBox(int myseriousBoxId); 

    //购买神秘道具信息
    MyseriousBox BuyMyseriousBox();  

    //获取当前激活的神秘道具信息
    MyseriousBox GetActiveMyseriousBox();

    //使用神秘道具
    void UseMyseriousBox();   

    //获取当前激活的神秘道具的技能
    String[] GetNowActiveMyseriousBoxSkill();

    //直接购买指定索引位置的神秘商品
    void BuyMyseriousBoxIndex(int myseriousIndex);

    //获取道具的持续时间
    float GetToolDuration(TOOL_TYPE toolType);

    //获取道具的图标
    String GetToolIcon(TOOL_TYPE toolType);

    //获取用户道具个数
    int GetToolCount(TOOL_TYPE toolType);

    /// <summary>
    /// delta is an int, so callers may pass negative values; the interface itself sets no range.
    /// </summary>
    void AddToolCount(TOOL_TYPE toolType,int delta); 
   
}
