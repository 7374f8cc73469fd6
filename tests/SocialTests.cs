/*
 * Drives the game's chat, player menu, mail and report screens through the test host and checks
 * both the client UI and the fake server's records. Each test issues host commands such as click,
 * type and call against scene paths, then polls with RunUntil until an object appears or a
 * condition holds within a timeout. A second player connects as its own Pomelo client to send or
 * receive messages, so both ends of a conversation can be checked. The constructor and Dispose
 * both call AllianceTests.Reset, so every test starts and ends from the same alliance state. Rows
 * and Row find chat lines by room and body text.
 */
using System.Linq;
using System.Text.Json.Nodes;
using I2.Loc;
using Pomelo.DotNetClient;
using SimpleJson;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests in the "game" collection share one GameFixture and run one after another, not in parallel.
/// </summary>
[Collection("game")]
public class SocialTests : System.IDisposable
{
    /// <summary>
    /// Scene path prefixes; the other paths are built by appending child names, e.g. Chat +
    /// "messageInput" gives "GameManager/uiWindows/chat/messageInput".
    /// </summary>
    const string W = "GameManager/uiWindows/";
    const string Chat = W + "chat/";
    const string Menu = W + "userMenuOverlay/";
    const string Conversation = "GameManager/uiScripts/uiConversation/";
    readonly GameFixture m_Game;

    public SocialTests(GameFixture game)
    {
        m_Game = game;
        // Resetting in the constructor as well as in Dispose means the test starts from reset
        // state whatever the previous test left behind.
        Dispose();
    }

    public void Dispose()
    {
        AllianceTests.Reset(m_Game);
    }

    GameServer.Player Me
    {
        // Re-read on each access: finds the server's record for whichever user the client is
        // logged in as.
        get { return m_Game.Server.FindPlayer(Game.Instance.User.Id); }
    }

    static bool Active(string path)
    {
        GameObject go = GameHost.Find(path);
        // A missing object and an object under an inactive parent both count as not shown.
        return go != null && go.activeInHierarchy;
    }

    void Do(string command, System.Func<bool> until, float seconds = 3f)
    {
        m_Game.Host.Execute(command);
        // RunUntil returns false on timeout; the command text becomes the assertion message, so a
        // failure names the step that stalled.
        Assert.True(m_Game.Host.RunUntil(until, seconds), command);
    }

    static UIChatMessage[] Rows(string room)
    {
        // The room name appears twice in the path, e.g. "kingdom" gives
        // chatEntry/kingdomChatScrollView/kingdomChatTable.
        return GameHost.Find(Chat + "chatEntry/" + room + "ChatScrollView/" + room + "ChatTable").GetComponentsInChildren<UIChatMessage>();
    }

    static UIChatMessage Row(string room, string body)
    {
        // LastOrDefault returns the newest row with that body when a line repeats, and null when
        // none has arrived yet, which the RunUntil predicates treat as "keep waiting".
        return Rows(room).LastOrDefault(r => r.body.text == body);
    }

    void OpenRoom(string room)
    {
        // Opens the chat window from the HUD preview, then selects the room. Waiting for the
        // room's scroll view means callers can look for rows right away.
        Do("click GameManager/uiComponents/chatPreview", () => Active(W + "chat"));
        Do("click " + Chat + room + "ChatToggle", () => Active(Chat + "chatEntry/" + room + "ChatScrollView"));
    }

    void Say(string text)
    {
        // Typing and then calling SubmitChatMessage sends the line without clicking a button.
        // Nothing is awaited here, so callers poll for the row.
        m_Game.Host.Execute("type " + Chat + "messageInput " + text);
        m_Game.Host.Execute("call " + W + "chat SubmitChatMessage");
    }

    [Fact]
    public void KingdomChatShowsItsHistoryAndBothPlayersSeeEachOthersLines()
    {
        OpenRoom("kingdom");
        // The welcome line is in the room's history, which shows the history loaded when the room
        // opened.
        Assert.True(m_Game.Host.RunUntil(() => Row("kingdom", "Welcome to the kingdom!") != null, 2f));
        GameServer.Player other;
        PomeloClient client = AllianceTests.SecondPlayer(m_Game, out other);
        string heard = null;
        // Records the body of any chat message pushed to the second client, so the wait below can
        // confirm that the game's own line reached it.
        client.on("onChatMessage", d => heard = ConvertJson.ToString(d["message"]["body"]));
        // The second client only receives kingdom pushes after it joins the channel; code 200 is
        // the server's success reply.
        Assert.Equal(200, ConvertJson.ToInt32(AllianceTests.Ask(client, "chat.chatHandler.joinChannel", "channelId", "kingdomChannel")["code"]));
        Say("Hello from the game");
        // Both conditions must hold: the line is shown locally and the other player heard it.
        Assert.True(m_Game.Host.RunUntil(() => Row("kingdom", "Hello from the game") != null && heard == "Hello from the game", 3f));
        AllianceTests.Ask(client, "chat.chatHandler.sendMessage", "channelId", "kingdomChannel", "body", "Hello from afar");
        Assert.True(m_Game.Host.RunUntil(() => Row("kingdom", "Hello from afar") != null, 3f));
        Assert.Equal(other.Name, Row("kingdom", "Hello from afar").sender.text);
        Assert.Contains("Hello from afar", GameHost.Find("GameManager/uiComponents/chatPreview/kingdomTextDisplay").GetComponent<UILabel>().text);
        // A body made only of a space is refused with code 500.
        Assert.Equal(500, ConvertJson.ToInt32(AllianceTests.Ask(client, "chat.chatHandler.sendMessage", "channelId", "kingdomChannel", "body", " ")["code"]));
    }

    [Fact]
    public void AllianceChatIsOpenToMembersOnly()
    {
        lock (Me)
        {
            // Makes the server-side user a member of alliance 3 with rank 1; the lock is held
            // while the record is changed.
            Me.User["allianceId"] = 3;
            Me.User["allianceRank"] = 1;
        }
        // Pushes the whole changed user record to the client, which adopts the new alliance id
        // awaited below.
        m_Game.Server.Push(Me, "onRefreshUser", JsonNode.Parse("{\"user\":" + Me.User.ToJsonString() + "}"));
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.User.AllianceId == 3, 3f));
        OpenRoom("alliance");
        Say("Hawks unite");
        Assert.True(m_Game.Host.RunUntil(() => Row("alliance", "Hawks unite") != null, 3f));
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text(Chat + "allianceTabLabel") == ScriptLocalization.Alliance, 2f));
        GameServer.Player other;
        PomeloClient client = AllianceTests.SecondPlayer(m_Game, out other);
        // The second player is not in alliance 3, so the server refuses its join to channel
        // "alliance_3" with 500.
        Assert.Equal(500, ConvertJson.ToInt32(AllianceTests.Ask(client, "chat.chatHandler.joinChannel", "channelId", "alliance_3")["code"]));
    }

    [Fact]
    public void LanguageChatNamesItsRoomAndCanBeSwitched()
    {
        OpenRoom("language");
        Assert.True(m_Game.Host.RunUntil(() => Row("language", "Hello everyone") != null, 2f));
        string ticker = GameFixture.Text("GameManager/uiComponents/chatPreview/languageTextDisplay");
        // IndexOf and LastIndexOf agree only when the text occurs at most once, so the ticker does
        // not show the greeting twice.
        Assert.Equal(ticker.IndexOf("Hello everyone"), ticker.LastIndexOf("Hello everyone"));
        // The expected tooltip is the localized template with {LANGUAGE} replaced by the localized
        // name "English".
        Assert.Equal(ScriptLocalization.ChatLanguageTabTooltip.Replace("{LANGUAGE}", ScriptLocalization.Get("English")), GameFixture.Text(Chat + "languageChatTooltip/languageChatInfo"));
        Do("click " + Chat + "changeLanguageChatButton", () => GameHost.Find(Chat + "changeLanguageChat/languageGrid/language_German") != null);
        Do("click " + Chat + "changeLanguageChat/languageGrid/language_German", () => Active(W + "chat") && GameFixture.Text(Chat + "languageTabLabel") == ScriptLocalization.Get("German"));
        // Switching rooms has to make the client leave its old channel on the server.
        Assert.True(m_Game.Logged("chat.chatHandler.leaveChannel [" + Me.Id + "] -> 200"));
        // Puts the English room back as the selection for later tests.
        Game.Instance.SelectedLanguageChat = "language_English";
    }

    [Fact]
    public void TheHudTickerFollowsTheRoomItIsSwipedTo()
    {
        UIChatPreview preview = GameManager.Instance.uiScripts.uiChatPreview;
        // Swipes the HUD preview to the kingdom room, which must make kingdomChannel the active
        // channel.
        preview.viewHolder.CenterOn(preview.kingdomChatHolder.transform);
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.ActiveChannelName == "kingdomChannel", 2f));
        Assert.Equal(ScriptLocalization.KingdomUppercase, GameFixture.Text("GameManager/uiComponents/chatPreview/chatroomName"));
        GameServer.Player other;
        PomeloClient client = AllianceTests.SecondPlayer(m_Game, out other);
        AllianceTests.Ask(client, "chat.chatHandler.joinChannel", "channelId", "kingdomChannel");
        AllianceTests.Ask(client, "chat.chatHandler.sendMessage", "channelId", "kingdomChannel", "body", "Ticker line");
        // The ticker shows the sender name, NGUI's [-] colour-reset tag, then the body.
        Assert.True(m_Game.Host.RunUntil(() => GameHost.Find("GameManager/uiComponents/chatPreview/kingdomTextDisplay").GetComponent<UILabel>().text.Contains(other.Name + ":[-] Ticker line"), 3f));
        m_Game.Host.Run(0.6f);
        preview.viewHolder.CenterOn(preview.languageChatHolder.transform);
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.ActiveChatroom == Game.Chatroom.Language, 2f));
        // Once the preview is on the language room, the kingdom ticker is fully faded out (alpha
        // 0).
        Assert.Equal(0f, preview.kingdomTextDisplay.GetComponent<UIWidget>().alpha);
    }

    [Fact]
    public void APlayersMenuFromChatBlocksAndTheBlockedListUnblocks()
    {
        OpenRoom("kingdom");
        // The blocked list starts empty, shown by its no-blocked-users status.
        Do("click " + Chat + "blockedUsersButton", () => Active(Chat + "blockedUsers/noBlockedUsersStatus"));
        Assert.True(m_Game.Host.RunUntil(() => Row("kingdom", "Welcome to the kingdom!") != null, 2f));
        // Rows are clicked by their GameObject name; clicking another player's line opens the user
        // menu.
        Do("click " + Chat + "chatEntry/kingdomChatScrollView/kingdomChatTable/" + Row("kingdom", "Welcome to the kingdom!").name, () => Active(Menu));
        Assert.Equal("<IWF>Wolfgang", GameFixture.Text(Menu + "userName"));
        Do("click " + Menu + "blockButton", () => Active("GameManager/uiModals/generalModalWithConfirmation"));
        // The block counts as done only when the client treats user 2001 as blocked and the menu
        // has closed.
        Do("click GameManager/uiModals/generalModalWithConfirmation/okButton", () => GameManager.Instance.CheckIfUserIsBlocked(2001) && !Active(Menu));
        Assert.Equal(2001, (int)Me.Data["blockedUsers"][0]["id"]);
        // Blocked-list rows are named after the player.
        Do("click " + Chat + "blockedUsersButton", () => GameHost.Find(Chat + "blockedUsers/grid/Wolfgang") != null);
        Assert.False(Active(Chat + "blockedUsers/noBlockedUsersStatus"));
        Assert.Equal("<IWF>Wolfgang", GameFixture.Text(Chat + "blockedUsers/grid/Wolfgang/userName"));
        Do("click " + Chat + "blockedUsers/grid/Wolfgang/unblockButton", () => Active("GameManager/uiModals/generalModalWithConfirmation"));
        // Unblocking removes the row, and below both the client check and the server's list go
        // back to empty.
        Do("click GameManager/uiModals/generalModalWithConfirmation/okButton", () => GameHost.Find(Chat + "blockedUsers/grid/Wolfgang") == null);
        Assert.True(Active(Chat + "blockedUsers/noBlockedUsersStatus"));
        Assert.False(GameManager.Instance.CheckIfUserIsBlocked(2001));
        Assert.Empty((JsonArray)Me.Data["blockedUsers"]);
    }

    [Fact]
    public void OwnChatLinesOpenNoMenu()
    {
        OpenRoom("kingdom");
        Say("Just me");
        Assert.True(m_Game.Host.RunUntil(() => Row("kingdom", "Just me") != null, 3f));
        m_Game.Host.Execute("click " + Chat + "chatEntry/kingdomChatScrollView/kingdomChatTable/" + Row("kingdom", "Just me").name);
        // Nothing should appear, so the test runs a fixed 0.2 s instead of waiting for a
        // condition.
        m_Game.Host.Run(0.2f);
        Assert.False(Active(Menu));
    }

    [Fact]
    public void MailWrittenFromChatReachesTheOtherPlayer()
    {
        GameServer.Player other;
        PomeloClient client = AllianceTests.SecondPlayer(m_Game, out other);
        JSONNode mail = null;
        // Captures mail pushed to the second player when the game sends it.
        client.on("onNewMessage", d => mail = d);
        AllianceTests.Ask(client, "chat.chatHandler.joinChannel", "channelId", "kingdomChannel");
        AllianceTests.Ask(client, "chat.chatHandler.sendMessage", "channelId", "kingdomChannel", "body", "Write to me");
        OpenRoom("kingdom");
        Assert.True(m_Game.Host.RunUntil(() => Row("kingdom", "Write to me") != null, 3f));
        Do("click " + Chat + "chatEntry/kingdomChatScrollView/kingdomChatTable/" + Row("kingdom", "Write to me").name, () => Active(Menu));
        Do("click " + Menu + "messageButton", () => Active(W + "mail/uiCompose"));
        Assert.Equal(other.Name, GameFixture.Text(W + "mail/uiCompose/recipient"));
        // Send stays disabled until a subject and a body are typed.
        Assert.False(GameHost.Find(W + "mail/uiCompose/sendButton").GetComponent<UIButton>().isEnabled);
        m_Game.Host.Execute("type " + W + "mail/uiCompose/subject Hi");
        m_Game.Host.Execute("type " + W + "mail/uiCompose/body Shall we ally?");
        // The click counts as done when the mail push reaches the second client.
        Do("click " + W + "mail/uiCompose/sendButton", () => mail != null);
        Assert.Equal("Shall we ally?", ConvertJson.ToString(mail["body"]));
        Assert.Equal(Me.Id, ConvertJson.ToInt32(mail["sender"]["id"]));
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text("UINotification/titleLabel") == "Message sent", 2f));
    }

    [Fact]
    public void TheInboxShowsAConversationThatCanBeAnsweredAndLeft()
    {
        GameServer.Player other;
        PomeloClient client = AllianceTests.SecondPlayer(m_Game, out other);
        // Counting from the current value makes the check below independent of unread
        // conversations left by earlier tests.
        int before = Game.Instance.UnreadConversations;
        AllianceTests.Ask(client, "city.messagesHandler.startConversation", "recipientId", Me.Id.ToString(), "subject", "Trade", "body", "Wood for iron?");
        Assert.True(m_Game.Host.RunUntil(() => GameFixture.Text("GameManager/uiComponents/unreadMail/count") != "0" && Game.Instance.UnreadConversations == before + 1, 3f));
        // An inbox row reads "subject\nsender: last message".
        Do("click GameManager/uiComponents/unreadMail", () => GameHost.Find(W + "mail/inbox/grid").GetComponentsInChildren<UILabel>().Any(l => l.text == "Trade\n" + other.Name + ": Wood for iron?"));
        // Opening the inbox marks its conversations read.
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.UnreadConversations == 0, 2f));
        string row = GameHost.Find(W + "mail/inbox/grid").GetComponentsInChildren<UILabel>().First(l => l.text.StartsWith("Trade\n")).name;
        Do("click " + W + "mail/inbox/grid/" + row, () => Active(Conversation));
        m_Game.Host.Execute("type " + Conversation + "reply Deal");
        m_Game.Host.Execute("click " + Conversation + "sendButton");
        // Checked right after the click with no wait, so the reply must be added to the thread
        // locally; the next line waits for the server's 200.
        Assert.Equal(other.Name + ": Wood for iron?\n" + Me.Name + ": Deal", GameFixture.Text(Conversation + "messages"));
        Assert.True(m_Game.Host.RunUntil(() => m_Game.Logged("city.messagesHandler.replyToConversation [" + Me.Id + "] -> 200"), 2f));
        Do("click " + Conversation + "leaveButton", () => !Active(Conversation));
        JSONNode inbox = AllianceTests.Ask(client, "city.cityHandler.getInbox");
        // The last conversation in the second player's inbox is taken as the one this test
        // started.
        JSONNode conversation = inbox["conversations"].NodesWithKeys.Last().Value;
        Assert.Equal("Deal", ConvertJson.ToString(conversation["messages"][1]["body"]));
        // After the game's player leaves, the conversation has only one member.
        Assert.Equal(1, conversation["members"].Count);
    }

    [Fact]
    public void ReportsAreListedAndReadAndClearTheUnreadCounter()
    {
        // No wait here; the next step waits for report row 7 to exist, which means the list has
        // been filled.
        m_Game.Host.Execute("click GameManager/uiComponents/unreadMail");
        Do("click " + W + "mail/reportsTab", () => GameHost.Find(W + "mail/reportsView/reportsGrid/7") != null);
        // Report rows are named by number.
        Assert.StartsWith("Scout report: Wolfgang on You ", GameFixture.Text(W + "mail/reportsView/reportsGrid/1"));
        Do("click " + W + "mail/reportsView/reportsGrid/1", () => GameFixture.Text(W + "mail/reportsView/reportDetails") == "Wolfgang scouted You: about 70 troops");
        Do("click " + W + "mail/reportsView/reportsGrid/6", () => GameFixture.Text(W + "mail/reportsView/reportDetails") == "Shield of 08:00:00 ended: attack by Hawkeye");
        Assert.True(m_Game.Host.RunUntil(() => Game.Instance.UnreadReports == 0, 2f));
        // Reading reports clears the unread counter on the client and in the server's state.
        Assert.Equal(0, (int)Me.State["unreadMessages"]["unreadReports"]);
    }
}
