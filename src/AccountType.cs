using UnityEngine;

/// <summary>
/// 账号类型
/// </summary>

public enum AccountType
{
    //游客
    ANONYMOUS = 0,

    //正常用户
    REGISTERED = 1,
	
	//新浪微博用户
	SINA_WEIBO = 2,
	
	//QQ用户
	QQ = 3,
	
	//腾讯微博用户
	QQ_WEIBO = 4,
	
	//ND91用户
	ND91 = 5,

    /// <summary>
    /// The generic types run from 11 to 20, leaving 6 to 10 unassigned, so stored values must keep
    /// these exact numbers.
    /// </summary>
    TYPE1 = 11,

    TYPE2 = 12,

    TYPE3 = 13,

    TYPE4 = 14,

    TYPE5 = 15,

    TYPE6 = 16,

    TYPE7 = 17,

    TYPE8 = 18,

    TYPE9 = 19,

    TYPE10 = 20

}
