/*
 * Contract for guide progress: a guide index with a separate last index, a step value that can be
 * set directly or advanced with SetGuideStepToNext, the guide length, and first-time flags for
 * fly, event, event market, pet, tail, tool and more, each read and written as a get/set pair.
 */
using UnityEngine;

/// <summary>
/// Guide service.
/// </summary>
public interface IGuideService  {

    /// <summary>
    /// 初始化第一次引导的模拟关卡；
    /// </summary>
    void InitializeFreshmenGuide();

    void SetGuideIndex(int index);

    int GetGuideIndex();

    bool GetIsFirstInGame();

    void SetIsFirstInGame(bool isFirst);

    int GetGuideStep();

    void SetGuideStep(int stepIndex);

    void SetGuideStepToNext();

    void SetLastGuideIndex(int index);

    int GetLastGuideIndex();

    int GetGuideLength();

    bool GetIsFirstFly();

    void SetIsFirstFly(bool isFirstFly);

    bool GetIsFirstAelly();

    void SetIsFirstAelly(bool isFrist);

    bool GetIsFirstEvent();

    void SetIsFirstEvent(bool isFrist);

    bool GetIsFirstEventMarket();

    void SetIsFirstEventMarket(bool isFirst);

    bool GetIsFirstPet();

    void SetIsFirstPet(bool isFrist);

    bool GetIsFirstTail();

    void SetIsFirstTail(bool isFrist);

    bool GetIsFirstTool();

    void SetIsFirstTool(bool isFrist);

    /// <summary>
    /// Returns GuideStepData for finger movement, the only member here that returns a data object.
    /// </summary>
    GuideStepData GetGuideStepFingerMoveData();
}
