using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Rules of the raid and achievement screens: the reward row a rank earns, and how far an
// achievement's progress count has come through its steps.
public class RaidRulesTests : ShippedTables
{

    [Fact]
    public void RaidRewardRowFollowsTheRank()
    {
        RewardManager.Instance.SetCSVInfo(Csv("raid_reward_table"));
        List<RewardManager.RewardInfo> rows = RewardManager.Instance.rewardInfoDict[7001].Cast<RewardManager.RewardInfo>().ToList();
        int Grade(int rank) => rows.Where(r => PopupRaidReward.IsRankInReward(r, rank)).Select(r => r.rewardGrade).SingleOrDefault();

        Assert.Equal(new[] { 1, 2, 2, 3, 3 }, new[] { 1, 2, 10, 11, 500 }.Select(Grade));  // rank 1, 2-10, 11 and below
        Assert.Equal(0, Grade(0));                                                          // no standing: no row
        Assert.DoesNotContain(RewardManager.Instance.rewardInfoDict[7002].Cast<RewardManager.RewardInfo>(),
            r => PopupRaidReward.IsRankInReward(r, 1));                                     // last hit is not a rank reward
        Assert.Equal(100, RewardManager.Instance.rewardInfoDict[7101].Cast<RewardManager.RewardInfo>().Single(r => r.rewardGrade == 2).rankTo);
    }

    static SortedList<int, AchievementManager.AchievementInfo> Steps(int category, params int[] counts)
    {
        var steps = new SortedList<int, AchievementManager.AchievementInfo>();
        for (int i = 0; i < counts.Length; i++)
            steps.Add(i, new AchievementManager.AchievementInfo { category = category, step = i, count = counts[i] });
        return steps;
    }

    [Fact]
    public void AchievementStepsFollowTheProgressCount()
    {
        var grave = Steps(0, 1, 5);
        Assert.Equal(new[] { 0, 1, 1, 2, 2 }, new[] { 0, 1, 4, 5, 99 }.Select(v => PopupAchievement.GetCompletedSteps(grave, v)));

        var infos = new SortedDictionary<int, SortedList<int, AchievementManager.AchievementInfo>>
        {
            [1001] = grave, [1002] = Steps(4, 1, 10), [1005] = Steps(0, 3),
        };
        var props = new Dictionary<int, Property> { [1001] = new Property { PropertyID = 1001, Value = 5 }, [1005] = new Property { PropertyID = 1005, Value = 2 } };
        Assert.Equal(2f / 3, PopupAchievement.GetCategoryRatio(infos, 0, props), 3);  // 2 of 1001's steps, none of 1005's
        Assert.Equal(0f, PopupAchievement.GetCategoryRatio(infos, 4, props));         // no progress yet
        Assert.Equal(0f, PopupAchievement.GetCategoryRatio(infos, 8, props));         // empty category
    }
}
