public class GuideService : IGuideService
{
    public void InitializeFreshmenGuide() { throw new System.NotImplementedException(); }
    public void SetGuideIndex(int index) { throw new System.NotImplementedException(); }
    public int GetGuideIndex() { throw new System.NotImplementedException(); }
    public bool GetIsFirstInGame() { throw new System.NotImplementedException(); }
    public void SetIsFirstInGame(bool isFirst) { throw new System.NotImplementedException(); }
    public int GetGuideStep() { throw new System.NotImplementedException(); }
    public void SetGuideStep(int stepIndex) { throw new System.NotImplementedException(); }
    public void SetGuideStepToNext() { throw new System.NotImplementedException(); }
    public void SetLastGuideIndex(int index) { throw new System.NotImplementedException(); }
    public int GetLastGuideIndex() { throw new System.NotImplementedException(); }
    public int GetGuideLength() { throw new System.NotImplementedException(); }
    public bool GetIsFirstFly() { throw new System.NotImplementedException(); }
    public void SetIsFirstFly(bool isFirstFly) { throw new System.NotImplementedException(); }
    public bool GetIsFirstAelly() { throw new System.NotImplementedException(); }
    public void SetIsFirstAelly(bool isFrist) { throw new System.NotImplementedException(); }
    public bool GetIsFirstEvent() { throw new System.NotImplementedException(); }
    public void SetIsFirstEvent(bool isFrist) { throw new System.NotImplementedException(); }
    public bool GetIsFirstEventMarket() { throw new System.NotImplementedException(); }
    public void SetIsFirstEventMarket(bool isFirst) { throw new System.NotImplementedException(); }
    public bool GetIsFirstPet() { throw new System.NotImplementedException(); }
    public void SetIsFirstPet(bool isFrist) { throw new System.NotImplementedException(); }
    public bool GetIsFirstTail() { throw new System.NotImplementedException(); }
    public void SetIsFirstTail(bool isFrist) { throw new System.NotImplementedException(); }
    public bool GetIsFirstTool() { throw new System.NotImplementedException(); }
    public void SetIsFirstTool(bool isFrist) { throw new System.NotImplementedException(); }
    public GuideStepData GetGuideStepFingerMoveData() { throw new System.NotImplementedException(); }
}
