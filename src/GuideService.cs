/*
 * Reads and writes tutorial progress through the PreviewLabs PlayerPrefs wrapper, and counts
 * guides from the GuideData text asset. The guide index and the step are separate keys, tied
 * together only by SetGuideIndex, which zeroes the step after storing the index; stepping then
 * moves only the step. The last guide index and each first-time flag live under keys of their own.
 */
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// Tutorial state in prefs: the guide index (a new install starts at guide 0, -1 = no tutorial),
/// its step, the last real guide and the first-time flags. GuideData lists the guides (one row
/// each, with its step count), the last three being the parking guides.
/// </summary>
public class GuideService : IGuideService
{
    public static string GUIDE_INDEX_KEY = "GUIDE_INDEX_KEY";
    public static string GUIDE_STEP_KEY = "GUIDE_STEP_KEY";
    public static string LAST_GUIDE_INDEX_KEY = "LAST_GUIDE_INDEX_KEY";
    public static string FIRST_KEY = "GUIDE_FIRST_KEY";

    public void InitializeFreshmenGuide() { throw new System.NotImplementedException(); }

    /// <summary>A guide starts at its step 0.</summary>
    public void SetGuideIndex(int index)
    {
        PlayerPrefs.SetInt(GUIDE_INDEX_KEY, index, true);
        // Resetting after the index means a new guide never carries over the old guide's step,
        // e.g. step 3 of guide 1 becomes step 0 of guide 2.
        SetGuideStep(0);
    }

    public int GetGuideIndex() { return PlayerPrefs.HasKey(GUIDE_INDEX_KEY) ? PlayerPrefs.GetInt(GUIDE_INDEX_KEY) : 0; }
    public bool GetIsFirstInGame() { throw new System.NotImplementedException(); }
    public void SetIsFirstInGame(bool isFirst) { throw new System.NotImplementedException(); }
    public int GetGuideStep() { return PlayerPrefs.GetInt(GUIDE_STEP_KEY); }
    public void SetGuideStep(int stepIndex) { PlayerPrefs.SetInt(GUIDE_STEP_KEY, stepIndex, true); }
    /// <summary>
    /// Read then write with no upper bound, so a step past the guide's step count is stored as is.
    /// </summary>
    public void SetGuideStepToNext() { SetGuideStep(GetGuideStep() + 1); }
    /// <summary>
    /// SetGuideIndex leaves this key alone, so it keeps its value across guide changes.
    /// </summary>
    public void SetLastGuideIndex(int index) { PlayerPrefs.SetInt(LAST_GUIDE_INDEX_KEY, index, true); }
    public int GetLastGuideIndex() { return PlayerPrefs.GetInt(LAST_GUIDE_INDEX_KEY); }

    public int GetGuideLength()
    {
        int rows = 0;
        foreach (string line in ((TextAsset)Resources.Load("GuideData")).text.Split('\n')) if (line.Trim().Length > 0) rows++;
        // Example: a header line and five guide rows ending in a newline split into seven pieces,
        // six of them non-blank, giving 5.
        return rows - 1;
    }

    // Nothing clears the first-flight flag, so it stays true.
    public bool GetIsFirstFly() { return !PlayerPrefs.HasKey(FIRST_KEY + "Fly") || PlayerPrefs.GetBool(FIRST_KEY + "Fly"); }
    public void SetIsFirstFly(bool isFirstFly) { throw new System.NotImplementedException(); }
    public bool GetIsFirstAelly() { throw new System.NotImplementedException(); }
    public void SetIsFirstAelly(bool isFrist) { throw new System.NotImplementedException(); }
    public bool GetIsFirstEvent() { throw new System.NotImplementedException(); }
    public void SetIsFirstEvent(bool isFrist) { throw new System.NotImplementedException(); }
    public bool GetIsFirstEventMarket() { throw new System.NotImplementedException(); }
    /// <summary>
    /// First-time flags share FIRST_KEY as a prefix plus a feature suffix, so this one is stored
    /// under GUIDE_FIRST_KEYEventMarket.
    /// </summary>
    public void SetIsFirstEventMarket(bool isFirst) { PlayerPrefs.SetBool(FIRST_KEY + "EventMarket", isFirst, true); }
    public bool GetIsFirstPet() { throw new System.NotImplementedException(); }
    public void SetIsFirstPet(bool isFrist) { throw new System.NotImplementedException(); }
    public bool GetIsFirstTail() { throw new System.NotImplementedException(); }
    public void SetIsFirstTail(bool isFrist) { PlayerPrefs.SetBool(FIRST_KEY + "Tail", isFrist, true); }
    public bool GetIsFirstTool() { throw new System.NotImplementedException(); }
    public void SetIsFirstTool(bool isFrist) { PlayerPrefs.SetBool(FIRST_KEY + "Tool", isFrist, true); }
    public GuideStepData GetGuideStepFingerMoveData() { throw new System.NotImplementedException(); }
}
