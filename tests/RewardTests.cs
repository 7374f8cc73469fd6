using System;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

[Collection("game")]
public class RewardTests
{
    const string W = "GameManager/uiWindows/";
    const string Daily = W + "dailyRewardsModal/";
    readonly GameFixture m_Game;

    public RewardTests(GameFixture game)
    {
        m_Game = game;
    }

    GameServer.Player Me
    {
        get { return m_Game.Server.FindPlayer(Game.Instance.User.Id); }
    }

    static bool Active(string path)
    {
        GameObject go = GameHost.Find(path);
        return go != null && go.activeInHierarchy;
    }

    long Owned(string item)
    {
        lock (Me)
            return Me.Data["items"][item] == null ? 0 : long.Parse(Me.Data["items"][item].ToJsonString());
    }

    // A new day: the server offers the daily reward again and the client knows it (as after a new initGame).
    void OpenDailyReward(bool available = true)
    {
        lock (Me)
            Me.Data["dailyBonus"]["available"] = available;
        Game.Instance.isDailyBonusAvailable = true;
        UIWindow.Hide(GameManager.Instance.uiWindows.dailyRewardsModal);
        GameManager.Instance.ShowDailyRewardModal();
        Assert.True(m_Game.Host.RunUntil(() => Active(Daily + "grid/Day: 1"), 2f));
    }

    [Fact]
    public void DailyRewardIsClaimedFromTheDayTileAndTheModalCloses()
    {
        OpenDailyReward();
        long food = Owned("2");
        Assert.Equal("Day 1", GameFixture.Text(Daily + "grid/Day: 1/dayLabel"));
        Assert.True(Active(Daily + "grid/Day: 2/rewardLock"));
        m_Game.Host.Execute("click " + Daily + "grid/Day: 1");
        Assert.True(m_Game.Host.RunUntil(() => Owned("2") == food + 1, 2f));
        Assert.True(m_Game.Host.RunUntil(() => Active(Daily + "grid/Day: 1/rewardCollected"), 2f));
        Assert.False(Active(Daily + "grid/Day: 1/rewardCollectedDoubleText"));
        Assert.True(m_Game.Host.RunUntil(() => !Active(W + "dailyRewardsModal"), 4f));
    }

    [Fact]
    public void DailyRewardIsCollectedOnClose()
    {
        OpenDailyReward();
        long food = Owned("2");
        m_Game.Host.Execute("call " + W + "dailyRewardsModal CloseAndCollectDailyReward");
        Assert.True(m_Game.Host.RunUntil(() => Owned("2") == food + 1 && !Game.Instance.isDailyBonusAvailable, 2f));
        Assert.True(m_Game.Logged("collectDailyBonus [" + Me.Id + "] -> 200"));
    }

    [Fact]
    public void VideoAdDoublesTheDailyReward()
    {
        OpenDailyReward();
        long food = Owned("2");
        m_Game.Host.Execute("click " + Daily + "twoButtons/Video Ad Button");
        Assert.True(m_Game.Host.RunUntil(() => Owned("2") == food + 2, 3f));
        Assert.True(m_Game.Host.RunUntil(() => Active(Daily + "grid/Day: 1/rewardCollectedDoubleText"), 2f));
    }

    [Fact]
    public void LikingThePageDoublesTheDailyRewardWhenTheModalReopens()
    {
        OpenDailyReward();
        long food = Owned("2");
        m_Game.Host.Execute("call " + W + "dailyRewardsModal LikeDailyReward");
        Assert.True(PlayerPrefs.HasKey("dailyRewardLike"));
        OpenDailyReward();
        Assert.True(m_Game.Host.RunUntil(() => Owned("2") == food + 2, 3f));
        Assert.True(m_Game.Host.RunUntil(() => !PlayerPrefs.HasKey("dailyRewardLike"), 2f));
    }

    [Fact]
    public void DailyRewardAlreadyCollectedOnTheServerShowsTryAgain()
    {
        OpenDailyReward(false);
        m_Game.Host.Execute("click " + Daily + "grid/Day: 1");
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiModals/generalModal"), 2f));
        Assert.Contains("PleaseTryAgainLater", GameHost.Find("GameManager/uiModals/generalModal").GetComponentsInChildren<UILabel>().Select(l => l.text));
        UIModal.Instance.HideAll();
        UIWindow.Hide(GameManager.Instance.uiWindows.dailyRewardsModal);
    }

    [Fact]
    public void SecretGiftIsClaimedWhenReadyThenCountsDownAgain()
    {
        UISecretGift gift = GameManager.Instance.uiScripts.uiSecretGift;
        Assert.True(m_Game.Host.RunUntil(() => gift.TimeLeft <= 0, 6f));
        Assert.Equal("00:00:00", GameFixture.Text("GameManager/uiScripts/uiSecretGift/timeDisplay"));
        long food = Owned("2");
        m_Game.Host.Execute("click GameManager/uiScripts/uiSecretGift");
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiModals/secretGiftModal"), 2f));
        Assert.Equal(gift.RewardItem.GetTitle(), GameFixture.Text("GameManager/uiModals/secretGiftModal/itemName"));
        m_Game.Host.Execute("click GameManager/uiModals/secretGiftModal/collectButton");
        Assert.True(m_Game.Host.RunUntil(() => Owned("2") == food + 1 && gift.TimeLeft > 0, 2f));
        UIModal.Instance.HideAll();
        m_Game.Host.Execute("click GameManager/uiScripts/uiSecretGift");
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiModals/secretGiftModal"), 2f));
        Assert.False(GameManager.Instance.uiModals.secretGiftModal.collectButton.isEnabled);
        UIModal.Instance.HideAll();
    }

    [Fact]
    public void VipIsActivatedWithAVipTimeItem()
    {
        JsonNode vip = JsonNode.Parse("{\"level\":1,\"points\":1000,\"expireAt\":\"2020-01-01T00:00:00.000Z\"}");
        lock (Me)
            Me.Data["vip"] = vip.DeepClone();
        m_Game.Server.Push(Me, "onRefreshVip", vip);
        Assert.True(m_Game.Host.RunUntil(() => !Active("GameManager/uiScripts/uiVipIndicator/activeIndicator"), 2f));
        Assert.Equal("VIP 1", GameFixture.Text("GameManager/uiScripts/uiVipIndicator/level"));
        m_Game.Host.Execute("click GameManager/uiScripts/uiVipIndicator");
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiModals/activateVIPModal/levelsGrid/level 1/currentParent"), 2f));
        m_Game.Host.Execute("click GameManager/uiModals/activateVIPModal/activateButton");
        Assert.True(m_Game.Host.RunUntil(() => Active(W + "showItems") && GameHost.Find(W + "showItems").GetComponentsInChildren<UIItem>().Any(i => i.Item is ItemVipItem), 2f));
        UIItem store = GameHost.Find(W + "showItems").GetComponentsInChildren<UIItem>().First(i => i.Item is ItemVipItem);
        uint gold = Game.Instance.GoldAmount;
        store.purchaseButton.SendMessage("OnClick");
        m_Game.Host.Execute("click GameManager/uiScripts/uiBuyUserItemOverlay/moreItemsSlider/actionButton");
        Assert.True(m_Game.Host.RunUntil(() => Owned("50") > 0 && Game.Instance.GoldAmount == gold - 50, 2f));
        GameManager.Instance.UseItem(Game.Instance.Items.GetMyItems("50").First(), 1);
        Assert.True(m_Game.Host.RunUntil(() => Active("GameManager/uiScripts/uiVipIndicator/activeIndicator"), 2f));
        Assert.True(Game.Instance.VipState.IsActive);
    }
}
