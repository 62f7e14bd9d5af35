using UnityEngine;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// LoadSignInPrize fills the prize list that GetAllSignInPrize returns.
/// </summary>
public interface ISignInService
{

	/// <summary>
	/// 获取当月的签到奖励
	/// </summary>
	void LoadSignInPrize();
	
	/// <summary>
	/// Gets all sign in prize.
	/// </summary>
	/// <returns>The all sign in prize.</returns>
	IList<SignInPrize> GetAllSignInPrize();
	
	/// <summary>
	/// Gets the days of current mounth.
	/// </summary>
	/// <returns>The days of current mounth.</returns>
	int GetDaysOfCurrentMounth();
	
	/// <summary>
	/// Gets the sign in total day.
	/// </summary>
	/// <returns>The sign in total day.</returns>
	int GetSignInTotalDay();
	
	/// <summary>
	/// Sets the sign in.
	/// </summary>
	void SetSignIn();
	
	/// <summary>
	/// 检查 月份变化
	/// </summary>
	void CheckMonthChange();
	
	/// <summary>
	/// Collects the sign prize.
	/// </summary>
	void CollectSignPrize();
}
