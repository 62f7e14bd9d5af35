using UnityEngine;

/// <summary>
/// Guide check service.
/// </summary>
public interface IGuideCheckService {

	/// <summary>
	/// 检查 是否满足引导
	/// </summary>
	/// <returns>返回结果.</returns>
	/// <param name="obj">点击结果.</param>
	bool GuideCheckIsTrue(GameObject obj);
}
