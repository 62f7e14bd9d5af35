using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// Badge names and score multiples by level from BadgeData; the level reached is kept in prefs and
/// starts at 0 (no badge).
/// </summary>
public class BadgeService : IBadgeService
{
    public static string BADGE_LEVEL_KEY = "BADGE_LEVEL_KEY";

    private List<string> names = new List<string> { "" };
    private List<float> multiples = new List<float> { 0 };

    public BadgeService()
    {
        // Row i (after the header) is badge level i.
        string[] lines = ((TextAsset)Resources.Load("BadgeData")).text.Split('\n');
        for (int i = 1; i < lines.Length; i++) {
            string[] cols = lines[i].Trim().Split('\t');
            if (cols.Length < 3) continue;
            names.Add(cols[1]);
            multiples.Add(float.Parse(cols[2], CultureInfo.InvariantCulture));
        }
    }

    public int GetBadgeLevel() { return PlayerPrefs.GetInt(BADGE_LEVEL_KEY); }
    public void SetBadgeLevel(int detal) { throw new System.NotImplementedException(); }
    public float GetBadgeRequiredScoreMultiple(int badgeLevel) { throw new System.NotImplementedException(); }
    public float GetBadgeScoreMultiple(int badgeLevel) { return multiples[badgeLevel]; }
    public string GetRewardDescription(int badgeLevel) { throw new System.NotImplementedException(); }
    public string GetBadgeChallangeName(int badgeLevel) { throw new System.NotImplementedException(); }

    /// <summary>The name of the badge one level above badgeLevel.</summary>
    public string GetNextBadgeName(int badgeLevel) { return names[badgeLevel + 1]; }
    public int GetLastActiveBadgeTaskId() { throw new System.NotImplementedException(); }
    public void SetLastActiveBadgeTaskId(int id) { throw new System.NotImplementedException(); }
    public bool JudgeCompleteBadgeTask() { throw new System.NotImplementedException(); }
    public void SetCompleteBadgeTask(bool boolean) { throw new System.NotImplementedException(); }
    public bool GetCanDoBadgeChallange() { throw new System.NotImplementedException(); }
    public void SetCanDoBadgeChallange(bool boolean) { throw new System.NotImplementedException(); }
    public bool GetNoticeBadgeChallange() { throw new System.NotImplementedException(); }
    public void SetNoticeBadgeChallange(bool boolean) { throw new System.NotImplementedException(); }
    public void UpdateBadgeLock() { throw new System.NotImplementedException(); }

    /// <summary>Stores the next badge level; the top badge stays the top.</summary>
    public void UpdateToNextBadge() { PlayerPrefs.SetInt(BADGE_LEVEL_KEY, Mathf.Min(GetBadgeLevel() + 1, names.Count - 1), true); }
    public void GetBadgeChallangeReward() { throw new System.NotImplementedException(); }
}
