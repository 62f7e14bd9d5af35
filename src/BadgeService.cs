public class BadgeService : IBadgeService
{
    public int GetBadgeLevel() { throw new System.NotImplementedException(); }
    public void SetBadgeLevel(int detal) { throw new System.NotImplementedException(); }
    public float GetBadgeRequiredScoreMultiple(int badgeLevel) { throw new System.NotImplementedException(); }
    public float GetBadgeScoreMultiple(int badgeLevel) { throw new System.NotImplementedException(); }
    public string GetRewardDescription(int badgeLevel) { throw new System.NotImplementedException(); }
    public string GetBadgeChallangeName(int badgeLevel) { throw new System.NotImplementedException(); }
    public string GetNextBadgeName(int badgeLevel) { throw new System.NotImplementedException(); }
    public int GetLastActiveBadgeTaskId() { throw new System.NotImplementedException(); }
    public void SetLastActiveBadgeTaskId(int id) { throw new System.NotImplementedException(); }
    public bool JudgeCompleteBadgeTask() { throw new System.NotImplementedException(); }
    public void SetCompleteBadgeTask(bool boolean) { throw new System.NotImplementedException(); }
    public bool GetCanDoBadgeChallange() { throw new System.NotImplementedException(); }
    public void SetCanDoBadgeChallange(bool boolean) { throw new System.NotImplementedException(); }
    public bool GetNoticeBadgeChallange() { throw new System.NotImplementedException(); }
    public void SetNoticeBadgeChallange(bool boolean) { throw new System.NotImplementedException(); }
    public void UpdateBadgeLock() { throw new System.NotImplementedException(); }
    public void UpdateToNextBadge() { throw new System.NotImplementedException(); }
    public void GetBadgeChallangeReward() { throw new System.NotImplementedException(); }
}
