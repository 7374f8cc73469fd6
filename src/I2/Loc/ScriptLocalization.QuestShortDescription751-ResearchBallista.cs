/*
 * Exposes a fixed set of localized strings as read-only static properties, each a getter that
 * passes one constant key to ScriptLocalization.Get and returns whatever that call yields. The
 * getters keep no fields, so every read runs a fresh lookup and reflects whatever Get returns at
 * that moment, for example after the active language changes. Callers name a property, which the
 * compiler checks, instead of repeating key text at each use. The members run in ordinal text
 * order of their keys: quest short descriptions first, then quest, rally, rank, rate, referral,
 * reinforcement, report and research terms.
 */
using UnityEngine;

namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		/// <summary>
		/// The literal passed to Get is the only link to the term data. Renaming the property
		/// breaks call sites at compile time, where they are easy to find. Editing the literal
		/// compiles cleanly but quietly reads a different term.
		/// </summary>
		public static string QuestShortDescription751
		{
			get{ return ScriptLocalization.Get("QuestShortDescription751"); }
		}

		public static string QuestShortDescription752
		{
			get{ return ScriptLocalization.Get("QuestShortDescription752"); }
		}

		public static string QuestShortDescription753
		{
			get{ return ScriptLocalization.Get("QuestShortDescription753"); }
		}

		public static string QuestShortDescription754
		{
			get{ return ScriptLocalization.Get("QuestShortDescription754"); }
		}

		/// <summary>
		/// This sits after QuestShortDescription754 because keys are compared as text, not as
		/// numbers. "78" against "754" differs at the second character, and '8' sorts after '5', so
		/// 78 lands after every 75x key.
		/// </summary>
		public static string QuestShortDescription78
		{
			get{ return ScriptLocalization.Get("QuestShortDescription78"); }
		}

		public static string QuestShortDescription782
		{
			get{ return ScriptLocalization.Get("QuestShortDescription782"); }
		}

		public static string QuestShortDescription783
		{
			get{ return ScriptLocalization.Get("QuestShortDescription783"); }
		}

		public static string QuestShortDescription784
		{
			get{ return ScriptLocalization.Get("QuestShortDescription784"); }
		}

		public static string QuestShortDescription785
		{
			get{ return ScriptLocalization.Get("QuestShortDescription785"); }
		}

		public static string QuestShortDescription786
		{
			get{ return ScriptLocalization.Get("QuestShortDescription786"); }
		}

		public static string QuestShortDescription787
		{
			get{ return ScriptLocalization.Get("QuestShortDescription787"); }
		}

		public static string QuestShortDescription788
		{
			get{ return ScriptLocalization.Get("QuestShortDescription788"); }
		}

		public static string QuestShortDescription789
		{
			get{ return ScriptLocalization.Get("QuestShortDescription789"); }
		}

		/// <summary>
		/// The same text ordering puts "79" after "789": at the second character '9' sorts after
		/// '8'. Placement has no effect on lookup; it only helps a reader find a key by eye.
		/// </summary>
		public static string QuestShortDescription79
		{
			get{ return ScriptLocalization.Get("QuestShortDescription79"); }
		}

		public static string QuestShortDescription790
		{
			get{ return ScriptLocalization.Get("QuestShortDescription790"); }
		}

		public static string QuestShortDescription791
		{
			get{ return ScriptLocalization.Get("QuestShortDescription791"); }
		}

		public static string QuestShortDescription792
		{
			get{ return ScriptLocalization.Get("QuestShortDescription792"); }
		}

		public static string QuestShortDescription793
		{
			get{ return ScriptLocalization.Get("QuestShortDescription793"); }
		}

		public static string QuestShortDescription794
		{
			get{ return ScriptLocalization.Get("QuestShortDescription794"); }
		}

		public static string QuestShortDescription795
		{
			get{ return ScriptLocalization.Get("QuestShortDescription795"); }
		}

		public static string QuestShortDescription796
		{
			get{ return ScriptLocalization.Get("QuestShortDescription796"); }
		}

		public static string QuestShortDescription797
		{
			get{ return ScriptLocalization.Get("QuestShortDescription797"); }
		}

		public static string QuestShortDescription798
		{
			get{ return ScriptLocalization.Get("QuestShortDescription798"); }
		}

		public static string QuestShortDescription799
		{
			get{ return ScriptLocalization.Get("QuestShortDescription799"); }
		}

		/// <summary>
		/// "8" is a prefix of "800", and a shorter prefix sorts before the longer string. So this
		/// key falls between 799 and 800 rather than before 78.
		/// </summary>
		public static string QuestShortDescription8
		{
			get{ return ScriptLocalization.Get("QuestShortDescription8"); }
		}

		public static string QuestShortDescription800
		{
			get{ return ScriptLocalization.Get("QuestShortDescription800"); }
		}

		public static string QuestShortDescription801
		{
			get{ return ScriptLocalization.Get("QuestShortDescription801"); }
		}

		public static string QuestShortDescription802
		{
			get{ return ScriptLocalization.Get("QuestShortDescription802"); }
		}

		public static string QuestShortDescription803
		{
			get{ return ScriptLocalization.Get("QuestShortDescription803"); }
		}

		public static string QuestShortDescription804
		{
			get{ return ScriptLocalization.Get("QuestShortDescription804"); }
		}

		public static string QuestShortDescription805
		{
			get{ return ScriptLocalization.Get("QuestShortDescription805"); }
		}

		public static string QuestShortDescription806
		{
			get{ return ScriptLocalization.Get("QuestShortDescription806"); }
		}

		public static string QuestShortDescription807
		{
			get{ return ScriptLocalization.Get("QuestShortDescription807"); }
		}

		public static string QuestShortDescription808
		{
			get{ return ScriptLocalization.Get("QuestShortDescription808"); }
		}

		public static string QuestShortDescription809
		{
			get{ return ScriptLocalization.Get("QuestShortDescription809"); }
		}

		/// <summary>
		/// "81" sorts after "809" because at the second character '1' follows '0'. The key "810"
		/// comes next because "81" is its prefix.
		/// </summary>
		public static string QuestShortDescription81
		{
			get{ return ScriptLocalization.Get("QuestShortDescription81"); }
		}

		public static string QuestShortDescription810
		{
			get{ return ScriptLocalization.Get("QuestShortDescription810"); }
		}

		public static string QuestShortDescription811
		{
			get{ return ScriptLocalization.Get("QuestShortDescription811"); }
		}

		public static string QuestShortDescription812
		{
			get{ return ScriptLocalization.Get("QuestShortDescription812"); }
		}

		public static string QuestShortDescription813
		{
			get{ return ScriptLocalization.Get("QuestShortDescription813"); }
		}

		public static string QuestShortDescription814
		{
			get{ return ScriptLocalization.Get("QuestShortDescription814"); }
		}

		public static string QuestShortDescription815
		{
			get{ return ScriptLocalization.Get("QuestShortDescription815"); }
		}

		public static string QuestShortDescription816
		{
			get{ return ScriptLocalization.Get("QuestShortDescription816"); }
		}

		public static string QuestShortDescription817
		{
			get{ return ScriptLocalization.Get("QuestShortDescription817"); }
		}

		public static string QuestShortDescription818
		{
			get{ return ScriptLocalization.Get("QuestShortDescription818"); }
		}

		public static string QuestShortDescription819
		{
			get{ return ScriptLocalization.Get("QuestShortDescription819"); }
		}

		public static string QuestShortDescription820
		{
			get{ return ScriptLocalization.Get("QuestShortDescription820"); }
		}

		public static string QuestShortDescription821
		{
			get{ return ScriptLocalization.Get("QuestShortDescription821"); }
		}

		public static string QuestShortDescription822
		{
			get{ return ScriptLocalization.Get("QuestShortDescription822"); }
		}

		public static string QuestShortDescription823
		{
			get{ return ScriptLocalization.Get("QuestShortDescription823"); }
		}

		public static string QuestShortDescription824
		{
			get{ return ScriptLocalization.Get("QuestShortDescription824"); }
		}

		public static string QuestShortDescription825
		{
			get{ return ScriptLocalization.Get("QuestShortDescription825"); }
		}

		public static string QuestShortDescription826
		{
			get{ return ScriptLocalization.Get("QuestShortDescription826"); }
		}

		public static string QuestShortDescription827
		{
			get{ return ScriptLocalization.Get("QuestShortDescription827"); }
		}

		public static string QuestShortDescription828
		{
			get{ return ScriptLocalization.Get("QuestShortDescription828"); }
		}

		public static string QuestShortDescription829
		{
			get{ return ScriptLocalization.Get("QuestShortDescription829"); }
		}

		/// <summary>
		/// "83" sorts after "829" because at the second character '3' follows '2'. The rule is the
		/// same one that placed 81 after 809.
		/// </summary>
		public static string QuestShortDescription83
		{
			get{ return ScriptLocalization.Get("QuestShortDescription83"); }
		}

		public static string QuestShortDescription830
		{
			get{ return ScriptLocalization.Get("QuestShortDescription830"); }
		}

		public static string QuestShortDescription831
		{
			get{ return ScriptLocalization.Get("QuestShortDescription831"); }
		}

		public static string QuestShortDescription832
		{
			get{ return ScriptLocalization.Get("QuestShortDescription832"); }
		}

		public static string QuestShortDescription833
		{
			get{ return ScriptLocalization.Get("QuestShortDescription833"); }
		}

		public static string QuestShortDescription834
		{
			get{ return ScriptLocalization.Get("QuestShortDescription834"); }
		}

		public static string QuestShortDescription835
		{
			get{ return ScriptLocalization.Get("QuestShortDescription835"); }
		}

		public static string QuestShortDescription836
		{
			get{ return ScriptLocalization.Get("QuestShortDescription836"); }
		}

		public static string QuestShortDescription837
		{
			get{ return ScriptLocalization.Get("QuestShortDescription837"); }
		}

		public static string QuestShortDescription838
		{
			get{ return ScriptLocalization.Get("QuestShortDescription838"); }
		}

		public static string QuestShortDescription839
		{
			get{ return ScriptLocalization.Get("QuestShortDescription839"); }
		}

		public static string QuestShortDescription84
		{
			get{ return ScriptLocalization.Get("QuestShortDescription84"); }
		}

		public static string QuestShortDescription840
		{
			get{ return ScriptLocalization.Get("QuestShortDescription840"); }
		}

		public static string QuestShortDescription841
		{
			get{ return ScriptLocalization.Get("QuestShortDescription841"); }
		}

		public static string QuestShortDescription842
		{
			get{ return ScriptLocalization.Get("QuestShortDescription842"); }
		}

		public static string QuestShortDescription843
		{
			get{ return ScriptLocalization.Get("QuestShortDescription843"); }
		}

		public static string QuestShortDescription844
		{
			get{ return ScriptLocalization.Get("QuestShortDescription844"); }
		}

		public static string QuestShortDescription845
		{
			get{ return ScriptLocalization.Get("QuestShortDescription845"); }
		}

		public static string QuestShortDescription846
		{
			get{ return ScriptLocalization.Get("QuestShortDescription846"); }
		}

		public static string QuestShortDescription847
		{
			get{ return ScriptLocalization.Get("QuestShortDescription847"); }
		}

		public static string QuestShortDescription848
		{
			get{ return ScriptLocalization.Get("QuestShortDescription848"); }
		}

		public static string QuestShortDescription849
		{
			get{ return ScriptLocalization.Get("QuestShortDescription849"); }
		}

		public static string QuestShortDescription85
		{
			get{ return ScriptLocalization.Get("QuestShortDescription85"); }
		}

		public static string QuestShortDescription850
		{
			get{ return ScriptLocalization.Get("QuestShortDescription850"); }
		}

		public static string QuestShortDescription851
		{
			get{ return ScriptLocalization.Get("QuestShortDescription851"); }
		}

		public static string QuestShortDescription852
		{
			get{ return ScriptLocalization.Get("QuestShortDescription852"); }
		}

		public static string QuestShortDescription853
		{
			get{ return ScriptLocalization.Get("QuestShortDescription853"); }
		}

		public static string QuestShortDescription854
		{
			get{ return ScriptLocalization.Get("QuestShortDescription854"); }
		}

		public static string QuestShortDescription855
		{
			get{ return ScriptLocalization.Get("QuestShortDescription855"); }
		}

		public static string QuestShortDescription856
		{
			get{ return ScriptLocalization.Get("QuestShortDescription856"); }
		}

		public static string QuestShortDescription857
		{
			get{ return ScriptLocalization.Get("QuestShortDescription857"); }
		}

		public static string QuestShortDescription858
		{
			get{ return ScriptLocalization.Get("QuestShortDescription858"); }
		}

		public static string QuestShortDescription859
		{
			get{ return ScriptLocalization.Get("QuestShortDescription859"); }
		}

		public static string QuestShortDescription86
		{
			get{ return ScriptLocalization.Get("QuestShortDescription86"); }
		}

		public static string QuestShortDescription860
		{
			get{ return ScriptLocalization.Get("QuestShortDescription860"); }
		}

		public static string QuestShortDescription861
		{
			get{ return ScriptLocalization.Get("QuestShortDescription861"); }
		}

		public static string QuestShortDescription862
		{
			get{ return ScriptLocalization.Get("QuestShortDescription862"); }
		}

		public static string QuestShortDescription863
		{
			get{ return ScriptLocalization.Get("QuestShortDescription863"); }
		}

		public static string QuestShortDescription864
		{
			get{ return ScriptLocalization.Get("QuestShortDescription864"); }
		}

		public static string QuestShortDescription865
		{
			get{ return ScriptLocalization.Get("QuestShortDescription865"); }
		}

		public static string QuestShortDescription866
		{
			get{ return ScriptLocalization.Get("QuestShortDescription866"); }
		}

		public static string QuestShortDescription867
		{
			get{ return ScriptLocalization.Get("QuestShortDescription867"); }
		}

		public static string QuestShortDescription868
		{
			get{ return ScriptLocalization.Get("QuestShortDescription868"); }
		}

		public static string QuestShortDescription869
		{
			get{ return ScriptLocalization.Get("QuestShortDescription869"); }
		}

		public static string QuestShortDescription87
		{
			get{ return ScriptLocalization.Get("QuestShortDescription87"); }
		}

		public static string QuestShortDescription870
		{
			get{ return ScriptLocalization.Get("QuestShortDescription870"); }
		}

		public static string QuestShortDescription871
		{
			get{ return ScriptLocalization.Get("QuestShortDescription871"); }
		}

		public static string QuestShortDescription872
		{
			get{ return ScriptLocalization.Get("QuestShortDescription872"); }
		}

		public static string QuestShortDescription873
		{
			get{ return ScriptLocalization.Get("QuestShortDescription873"); }
		}

		public static string QuestShortDescription874
		{
			get{ return ScriptLocalization.Get("QuestShortDescription874"); }
		}

		public static string QuestShortDescription875
		{
			get{ return ScriptLocalization.Get("QuestShortDescription875"); }
		}

		public static string QuestShortDescription876
		{
			get{ return ScriptLocalization.Get("QuestShortDescription876"); }
		}

		public static string QuestShortDescription877
		{
			get{ return ScriptLocalization.Get("QuestShortDescription877"); }
		}

		public static string QuestShortDescription878
		{
			get{ return ScriptLocalization.Get("QuestShortDescription878"); }
		}

		public static string QuestShortDescription879
		{
			get{ return ScriptLocalization.Get("QuestShortDescription879"); }
		}

		public static string QuestShortDescription880
		{
			get{ return ScriptLocalization.Get("QuestShortDescription880"); }
		}

		public static string QuestShortDescription881
		{
			get{ return ScriptLocalization.Get("QuestShortDescription881"); }
		}

		public static string QuestShortDescription882
		{
			get{ return ScriptLocalization.Get("QuestShortDescription882"); }
		}

		public static string QuestShortDescription883
		{
			get{ return ScriptLocalization.Get("QuestShortDescription883"); }
		}

		public static string QuestShortDescription884
		{
			get{ return ScriptLocalization.Get("QuestShortDescription884"); }
		}

		public static string QuestShortDescription885
		{
			get{ return ScriptLocalization.Get("QuestShortDescription885"); }
		}

		public static string QuestShortDescription886
		{
			get{ return ScriptLocalization.Get("QuestShortDescription886"); }
		}

		public static string QuestShortDescription887
		{
			get{ return ScriptLocalization.Get("QuestShortDescription887"); }
		}

		public static string QuestShortDescription888
		{
			get{ return ScriptLocalization.Get("QuestShortDescription888"); }
		}

		public static string QuestShortDescription889
		{
			get{ return ScriptLocalization.Get("QuestShortDescription889"); }
		}

		/// <summary>
		/// A caller that chooses a quest by number can't index these getters. It must either map
		/// the number to the matching property or build the key text and call Get itself. For 89,
		/// both routes end in the same call with "QuestShortDescription89".
		/// </summary>
		public static string QuestShortDescription89
		{
			get{ return ScriptLocalization.Get("QuestShortDescription89"); }
		}

		public static string QuestShortDescription890
		{
			get{ return ScriptLocalization.Get("QuestShortDescription890"); }
		}

		public static string QuestShortDescription891
		{
			get{ return ScriptLocalization.Get("QuestShortDescription891"); }
		}

		public static string QuestShortDescription892
		{
			get{ return ScriptLocalization.Get("QuestShortDescription892"); }
		}

		public static string QuestShortDescription893
		{
			get{ return ScriptLocalization.Get("QuestShortDescription893"); }
		}

		public static string QuestShortDescription894
		{
			get{ return ScriptLocalization.Get("QuestShortDescription894"); }
		}

		public static string QuestShortDescription895
		{
			get{ return ScriptLocalization.Get("QuestShortDescription895"); }
		}

		public static string QuestShortDescription896
		{
			get{ return ScriptLocalization.Get("QuestShortDescription896"); }
		}

		public static string QuestShortDescription897
		{
			get{ return ScriptLocalization.Get("QuestShortDescription897"); }
		}

		public static string QuestShortDescription898
		{
			get{ return ScriptLocalization.Get("QuestShortDescription898"); }
		}

		public static string QuestShortDescription899
		{
			get{ return ScriptLocalization.Get("QuestShortDescription899"); }
		}

		/// <summary>
		/// "9" sorts after "899" because it is a prefix of "90" and of the other 9xx keys, which
		/// follow it.
		/// </summary>
		public static string QuestShortDescription9
		{
			get{ return ScriptLocalization.Get("QuestShortDescription9"); }
		}

		public static string QuestShortDescription90
		{
			get{ return ScriptLocalization.Get("QuestShortDescription90"); }
		}

		public static string QuestShortDescription900
		{
			get{ return ScriptLocalization.Get("QuestShortDescription900"); }
		}

		public static string QuestShortDescription901
		{
			get{ return ScriptLocalization.Get("QuestShortDescription901"); }
		}

		public static string QuestShortDescription902
		{
			get{ return ScriptLocalization.Get("QuestShortDescription902"); }
		}

		public static string QuestShortDescription903
		{
			get{ return ScriptLocalization.Get("QuestShortDescription903"); }
		}

		public static string QuestShortDescription904
		{
			get{ return ScriptLocalization.Get("QuestShortDescription904"); }
		}

		public static string QuestShortDescription905
		{
			get{ return ScriptLocalization.Get("QuestShortDescription905"); }
		}

		public static string QuestShortDescription906
		{
			get{ return ScriptLocalization.Get("QuestShortDescription906"); }
		}

		public static string QuestShortDescription907
		{
			get{ return ScriptLocalization.Get("QuestShortDescription907"); }
		}

		public static string QuestShortDescription908
		{
			get{ return ScriptLocalization.Get("QuestShortDescription908"); }
		}

		public static string QuestShortDescription909
		{
			get{ return ScriptLocalization.Get("QuestShortDescription909"); }
		}

		public static string QuestShortDescription91
		{
			get{ return ScriptLocalization.Get("QuestShortDescription91"); }
		}

		public static string QuestShortDescription910
		{
			get{ return ScriptLocalization.Get("QuestShortDescription910"); }
		}

		public static string QuestShortDescription92
		{
			get{ return ScriptLocalization.Get("QuestShortDescription92"); }
		}

		public static string QuestShortDescription94
		{
			get{ return ScriptLocalization.Get("QuestShortDescription94"); }
		}

		public static string QuestShortDescription95
		{
			get{ return ScriptLocalization.Get("QuestShortDescription95"); }
		}

		public static string QuestShortDescription96
		{
			get{ return ScriptLocalization.Get("QuestShortDescription96"); }
		}

		public static string QuestShortDescription97
		{
			get{ return ScriptLocalization.Get("QuestShortDescription97"); }
		}

		/// <summary>
		/// This key follows QuestShortDescription97 because the two differ at the sixth character,
		/// where lowercase 's' (115) sorts after uppercase 'S' (83) in ordinal order.
		/// </summary>
		public static string Quests
		{
			get{ return ScriptLocalization.Get("Quests"); }
		}

		public static string QuestsBottomMenu
		{
			get{ return ScriptLocalization.Get("QuestsBottomMenu"); }
		}

		/// <summary>
		/// "QueueAll" follows "QuestsBottomMenu" because the fourth character 'u' sorts after 's'.
		/// "QueueMax" then precedes "QueueMaxMarch" because it is that key's prefix.
		/// </summary>
		public static string QueueAll
		{
			get{ return ScriptLocalization.Get("QueueAll"); }
		}

		public static string QueueHeal
		{
			get{ return ScriptLocalization.Get("QueueHeal"); }
		}

		public static string QueueMax
		{
			get{ return ScriptLocalization.Get("QueueMax"); }
		}

		public static string QueueMaxMarch
		{
			get{ return ScriptLocalization.Get("QueueMaxMarch"); }
		}

		public static string Rallied
		{
			get{ return ScriptLocalization.Get("Rallied"); }
		}

		/// <summary>
		/// A C# identifier can't hold a space, so the property name uses an underscore. The literal
		/// keeps the space, and that literal is what Get receives. Searching for the term's text
		/// must therefore use the spaced form to reach this line.
		/// </summary>
		public static string Rallied_Troops
		{
			get{ return ScriptLocalization.Get("Rallied Troops"); }
		}

		public static string Rally
		{
			get{ return ScriptLocalization.Get("Rally"); }
		}

		public static string RallyAllianceHomePageMessage
		{
			get{ return ScriptLocalization.Get("RallyAllianceHomePageMessage"); }
		}

		public static string RallyAllianceHomePageTitle
		{
			get{ return ScriptLocalization.Get("RallyAllianceHomePageTitle"); }
		}

		public static string RallyAllianceStartedPushNotificationSubtitle
		{
			get{ return ScriptLocalization.Get("RallyAllianceStartedPushNotificationSubtitle"); }
		}

		public static string RallyAllianceStartedPushNotificationTickerText
		{
			get{ return ScriptLocalization.Get("RallyAllianceStartedPushNotificationTickerText"); }
		}

		public static string RallyCancelMessage
		{
			get{ return ScriptLocalization.Get("RallyCancelMessage"); }
		}

		public static string RallyCancelMessageSubtitle
		{
			get{ return ScriptLocalization.Get("RallyCancelMessageSubtitle"); }
		}

		/// <summary>
		/// Each of these related getters does its own lookup. If the language switches between
		/// reading a title and its message, the two strings can come from different languages. A
		/// caller that needs a matching pair should read both together.
		/// </summary>
		public static string RallyCancelMessageTitle
		{
			get{ return ScriptLocalization.Get("RallyCancelMessageTitle"); }
		}

		/// <summary>
		/// This key comes after RallyCancelMessageTitle even though "Cancelled" reads earlier as a
		/// word. After "RallyCancel", uppercase 'M' (77) sorts before lowercase 'l' (108).
		/// </summary>
		public static string RallyCancelledOrFinished
		{
			get{ return ScriptLocalization.Get("RallyCancelledOrFinished"); }
		}

		public static string RallyCapacity
		{
			get{ return ScriptLocalization.Get("RallyCapacity"); }
		}

		public static string RallyCompletedStartedPushNotificationSubtitle
		{
			get{ return ScriptLocalization.Get("RallyCompletedStartedPushNotificationSubtitle"); }
		}

		public static string RallyCompletedStartedPushNotificationTickerText
		{
			get{ return ScriptLocalization.Get("RallyCompletedStartedPushNotificationTickerText"); }
		}

		public static string RallyDefenderMessage
		{
			get{ return ScriptLocalization.Get("RallyDefenderMessage"); }
		}

		public static string RallyFullSlots
		{
			get{ return ScriptLocalization.Get("RallyFullSlots"); }
		}

		public static string RallyJoinAlliancePopUpMessage
		{
			get{ return ScriptLocalization.Get("RallyJoinAlliancePopUpMessage"); }
		}

		public static string RallyJoinAlliancePopUpTitle
		{
			get{ return ScriptLocalization.Get("RallyJoinAlliancePopUpTitle"); }
		}

		public static string RallyJoinWaitingForPlayersMessage
		{
			get{ return ScriptLocalization.Get("RallyJoinWaitingForPlayersMessage"); }
		}

		public static string RallyLeaderMessage
		{
			get{ return ScriptLocalization.Get("RallyLeaderMessage"); }
		}

		public static string RallyMarchStartedPushNotificationSubtitle
		{
			get{ return ScriptLocalization.Get("RallyMarchStartedPushNotificationSubtitle"); }
		}

		public static string RallyMarchStartedPushNotificationTickerText
		{
			get{ return ScriptLocalization.Get("RallyMarchStartedPushNotificationTickerText"); }
		}

		public static string RallyMembers
		{
			get{ return ScriptLocalization.Get("RallyMembers"); }
		}

		public static string RallyMessage
		{
			get{ return ScriptLocalization.Get("RallyMessage"); }
		}

		public static string RallyMessageSubtitle
		{
			get{ return ScriptLocalization.Get("RallyMessageSubtitle"); }
		}

		public static string RallyMessageTitle
		{
			get{ return ScriptLocalization.Get("RallyMessageTitle"); }
		}

		public static string RallyOwner
		{
			get{ return ScriptLocalization.Get("RallyOwner"); }
		}

		public static string RallyPointJoinAlliance
		{
			get{ return ScriptLocalization.Get("RallyPointJoinAlliance"); }
		}

		public static string RallyPointMoreInformationToolTip
		{
			get{ return ScriptLocalization.Get("RallyPointMoreInformationToolTip"); }
		}

		public static string RallyPointNoBuildingMessage
		{
			get{ return ScriptLocalization.Get("RallyPointNoBuildingMessage"); }
		}

		public static string RallyPointNoBuildingTitle
		{
			get{ return ScriptLocalization.Get("RallyPointNoBuildingTitle"); }
		}

		public static string RallyReinforcementReachedOwnerMessage
		{
			get{ return ScriptLocalization.Get("RallyReinforcementReachedOwnerMessage"); }
		}

		public static string RallyReinforcementReachedOwnerMessageTitle
		{
			get{ return ScriptLocalization.Get("RallyReinforcementReachedOwnerMessageTitle"); }
		}

		public static string RallyStartedAgainstAllyPushNotificationSubtitle
		{
			get{ return ScriptLocalization.Get("RallyStartedAgainstAllyPushNotificationSubtitle"); }
		}

		public static string RallyStartedAgainstAllyPushNotificationTickerText
		{
			get{ return ScriptLocalization.Get("RallyStartedAgainstAllyPushNotificationTickerText"); }
		}

		public static string RallyStartedAgainstAnAllyMessage
		{
			get{ return ScriptLocalization.Get("RallyStartedAgainstAnAllyMessage"); }
		}

		public static string RallyStartedAgainstAnAllyMessageTitle
		{
			get{ return ScriptLocalization.Get("RallyStartedAgainstAnAllyMessageTitle"); }
		}

		public static string RallyStartedAgainstEnemyMessage
		{
			get{ return ScriptLocalization.Get("RallyStartedAgainstEnemyMessage"); }
		}

		public static string RallyStartedAgainstEnemyMessageTitle
		{
			get{ return ScriptLocalization.Get("RallyStartedAgainstEnemyMessageTitle"); }
		}

		public static string RallyStartedAgainstYouMessage
		{
			get{ return ScriptLocalization.Get("RallyStartedAgainstYouMessage"); }
		}

		public static string RallyStartedAgainstYouMessageTitle
		{
			get{ return ScriptLocalization.Get("RallyStartedAgainstYouMessageTitle"); }
		}

		public static string RallyStartedAgainstYouPushNotificationSubtitle
		{
			get{ return ScriptLocalization.Get("RallyStartedAgainstYouPushNotificationSubtitle"); }
		}

		public static string RallyStartedAgainstYouPushNotificationTickerText
		{
			get{ return ScriptLocalization.Get("RallyStartedAgainstYouPushNotificationTickerText"); }
		}

		public static string RallyStartedMessage
		{
			get{ return ScriptLocalization.Get("RallyStartedMessage"); }
		}

		public static string RallyStartedMessageTitle
		{
			get{ return ScriptLocalization.Get("RallyStartedMessageTitle"); }
		}

		/// <summary>
		/// No result is cached here, so a caller reading this on every update repeats the lookup
		/// each time. Holding the string in a local avoids that, but it keeps the old text after a
		/// language change until the local is refreshed.
		/// </summary>
		public static string RallyStartsProgressBar
		{
			get{ return ScriptLocalization.Get("RallyStartsProgressBar"); }
		}

		public static string RallyTarget
		{
			get{ return ScriptLocalization.Get("RallyTarget"); }
		}

		public static string RallyTargetNoAllianceMessage
		{
			get{ return ScriptLocalization.Get("RallyTargetNoAllianceMessage"); }
		}

		public static string RallyTargetNoAllianceTitle
		{
			get{ return ScriptLocalization.Get("RallyTargetNoAllianceTitle"); }
		}

		public static string RallyTime
		{
			get{ return ScriptLocalization.Get("RallyTime"); }
		}

		public static string RallyTimerEndedWaitingMessage
		{
			get{ return ScriptLocalization.Get("RallyTimerEndedWaitingMessage"); }
		}

		public static string RangedTroops
		{
			get{ return ScriptLocalization.Get("RangedTroops"); }
		}

		/// <summary>
		/// Each tier is a separate key with its own getter; there is no indexed accessor. Code that
		/// picks a tier from a number, 1 through 4, must map it onto one of these four properties
		/// or form the key text itself.
		/// </summary>
		public static string RangedTroopsTier1
		{
			get{ return ScriptLocalization.Get("RangedTroopsTier1"); }
		}

		public static string RangedTroopsTier2
		{
			get{ return ScriptLocalization.Get("RangedTroopsTier2"); }
		}

		public static string RangedTroopsTier3
		{
			get{ return ScriptLocalization.Get("RangedTroopsTier3"); }
		}

		public static string RangedTroopsTier4
		{
			get{ return ScriptLocalization.Get("RangedTroopsTier4"); }
		}

		public static string Rank
		{
			get{ return ScriptLocalization.Get("Rank"); }
		}

		public static string RankChangeDescriptionModal
		{
			get{ return ScriptLocalization.Get("RankChangeDescriptionModal"); }
		}

		public static string RankChangeDescriptionModal2
		{
			get{ return ScriptLocalization.Get("RankChangeDescriptionModal2"); }
		}

		public static string RankChanged
		{
			get{ return ScriptLocalization.Get("RankChanged"); }
		}

		public static string RankChangedDescription
		{
			get{ return ScriptLocalization.Get("RankChangedDescription"); }
		}

		public static string RankNotChanged
		{
			get{ return ScriptLocalization.Get("RankNotChanged"); }
		}

		public static string RankNotChangedDescription
		{
			get{ return ScriptLocalization.Get("RankNotChangedDescription"); }
		}

		public static string RankPrivilegesInfoView
		{
			get{ return ScriptLocalization.Get("RankPrivilegesInfoView"); }
		}

		/// <summary>
		/// RankingAlliances follows RankPrivilegesInfoView because after "Rank" uppercase 'P' (80)
		/// sorts before lowercase 'i' (105). It then precedes Rankings because 'A' sorts before 's'
		/// after "Ranking".
		/// </summary>
		public static string RankingAlliances
		{
			get{ return ScriptLocalization.Get("RankingAlliances"); }
		}

		public static string Rankings
		{
			get{ return ScriptLocalization.Get("Rankings"); }
		}

		public static string RankingsBottomMenu
		{
			get{ return ScriptLocalization.Get("RankingsBottomMenu"); }
		}

		public static string RankingsMonstersKilled
		{
			get{ return ScriptLocalization.Get("RankingsMonstersKilled"); }
		}

		public static string RankingsPlayers
		{
			get{ return ScriptLocalization.Get("RankingsPlayers"); }
		}

		public static string RankingsPower
		{
			get{ return ScriptLocalization.Get("RankingsPower"); }
		}

		public static string RankingsResourceGather
		{
			get{ return ScriptLocalization.Get("RankingsResourceGather"); }
		}

		public static string RankingsTroopsKilled
		{
			get{ return ScriptLocalization.Get("RankingsTroopsKilled"); }
		}

		public static string RareDailyQuest
		{
			get{ return ScriptLocalization.Get("RareDailyQuest"); }
		}

		public static string RateMyApp
		{
			get{ return ScriptLocalization.Get("RateMyApp"); }
		}

		public static string RateMyAppDescription
		{
			get{ return ScriptLocalization.Get("RateMyAppDescription"); }
		}

		/// <summary>
		/// The "ON" suffix is part of the key text. It is passed unchanged, so this getter and
		/// RateMyAppDescription read two separate terms.
		/// </summary>
		public static string RateMyAppDescriptionON
		{
			get{ return ScriptLocalization.Get("RateMyAppDescriptionON"); }
		}

		public static string RateMyAppLater
		{
			get{ return ScriptLocalization.Get("RateMyAppLater"); }
		}

		public static string RateMyAppNo
		{
			get{ return ScriptLocalization.Get("RateMyAppNo"); }
		}

		public static string RateMyAppTitle
		{
			get{ return ScriptLocalization.Get("RateMyAppTitle"); }
		}

		public static string RateMyAppYes
		{
			get{ return ScriptLocalization.Get("RateMyAppYes"); }
		}

		public static string RateMyAppYesON
		{
			get{ return ScriptLocalization.Get("RateMyAppYesON"); }
		}

		public static string RealTime
		{
			get{ return ScriptLocalization.Get("RealTime"); }
		}

		public static string RecallTroops
		{
			get{ return ScriptLocalization.Get("RecallTroops"); }
		}

		public static string ReceiveAccessToQuests
		{
			get{ return ScriptLocalization.Get("ReceiveAccessToQuests"); }
		}

		public static string ReceiveFreeGold
		{
			get{ return ScriptLocalization.Get("ReceiveFreeGold"); }
		}

		/// <summary>
		/// The key text, spelling included, must match the term name exactly. Changing the literal
		/// here alone points the getter at a different term. Any change needs the term data and
		/// this literal to move together.
		/// </summary>
		public static string ReciepientName
		{
			get{ return ScriptLocalization.Get("ReciepientName"); }
		}

		public static string RecommendedQuest
		{
			get{ return ScriptLocalization.Get("RecommendedQuest"); }
		}

		public static string Reconnect
		{
			get{ return ScriptLocalization.Get("Reconnect"); }
		}

		public static string ReconnectPopupMessage
		{
			get{ return ScriptLocalization.Get("ReconnectPopupMessage"); }
		}

		public static string RedeemCoupon
		{
			get{ return ScriptLocalization.Get("RedeemCoupon"); }
		}

		public static string ReferralDescriptionText
		{
			get{ return ScriptLocalization.Get("ReferralDescriptionText"); }
		}

		public static string ReferralIDError
		{
			get{ return ScriptLocalization.Get("ReferralIDError"); }
		}

		public static string ReferralIDInputPlaceholder
		{
			get{ return ScriptLocalization.Get("ReferralIDInputPlaceholder"); }
		}

		public static string ReferralIDVerified
		{
			get{ return ScriptLocalization.Get("ReferralIDVerified"); }
		}

		public static string ReferralInvites
		{
			get{ return ScriptLocalization.Get("ReferralInvites"); }
		}

		public static string ReferralMenu
		{
			get{ return ScriptLocalization.Get("ReferralMenu"); }
		}

		public static string ReferralRewards
		{
			get{ return ScriptLocalization.Get("ReferralRewards"); }
		}

		public static string ReferralsTitle
		{
			get{ return ScriptLocalization.Get("ReferralsTitle"); }
		}

		public static string ReferredPlayers
		{
			get{ return ScriptLocalization.Get("ReferredPlayers"); }
		}

		/// <summary>
		/// This uses the same space-to-underscore mapping as Rallied_Troops. It sorts after
		/// ReferredPlayers because after "Referre" the key's 'r' follows 'd'. The sort uses the
		/// spaced key, not the property name.
		/// </summary>
		public static string Referrer_Details
		{
			get{ return ScriptLocalization.Get("Referrer Details"); }
		}

		public static string RefreshAllianceMissionsItemDescription
		{
			get{ return ScriptLocalization.Get("RefreshAllianceMissionsItemDescription"); }
		}

		public static string RefreshAllianceMissionsItemTitle
		{
			get{ return ScriptLocalization.Get("RefreshAllianceMissionsItemTitle"); }
		}

		public static string RefreshDailyMissionsItemDescription
		{
			get{ return ScriptLocalization.Get("RefreshDailyMissionsItemDescription"); }
		}

		public static string RefreshDailyMissionsItemTitle
		{
			get{ return ScriptLocalization.Get("RefreshDailyMissionsItemTitle"); }
		}

		public static string RefreshVipMissionsItemDescription
		{
			get{ return ScriptLocalization.Get("RefreshVipMissionsItemDescription"); }
		}

		public static string RefreshVipMissionsItemTitle
		{
			get{ return ScriptLocalization.Get("RefreshVipMissionsItemTitle"); }
		}

		public static string RegionNotContestedInfoText
		{
			get{ return ScriptLocalization.Get("RegionNotContestedInfoText"); }
		}

		/// <summary>
		/// A hyphen is also illegal in an identifier, so it becomes an underscore as well. Keys
		/// that differ only by a space versus a hyphen, such as "Regular Reference" and
		/// "Regular-Reference", would both need the property name Regular_Reference. Two such keys
		/// can't both have a getter of that form here.
		/// </summary>
		public static string Regular_Reference
		{
			get{ return ScriptLocalization.Get("Regular-Reference"); }
		}

		/// <summary>
		/// This sits after Regular_Reference because the key's '-' (45) sorts before 'M' (77). By
		/// property name the order would flip, since '_' (95) sorts after 'M'. That shows the
		/// ordering follows key text, not member names.
		/// </summary>
		public static string RegularMono_Reference
		{
			get{ return ScriptLocalization.Get("RegularMono-Reference"); }
		}

		public static string Reinforce
		{
			get{ return ScriptLocalization.Get("Reinforce"); }
		}

		public static string ReinforceCapacity
		{
			get{ return ScriptLocalization.Get("ReinforceCapacity"); }
		}

		public static string ReinforceWindowTitle
		{
			get{ return ScriptLocalization.Get("ReinforceWindowTitle"); }
		}

		public static string ReinforceWindowToolTip
		{
			get{ return ScriptLocalization.Get("ReinforceWindowToolTip"); }
		}

		/// <summary>
		/// After "Reinforce", the earlier ReinforceWindowToolTip has uppercase 'W' (87), which
		/// sorts before lowercase 'm' (109). That is why the "Reinforcement" keys come after the
		/// window ones.
		/// </summary>
		public static string ReinforcementReceivedMessage
		{
			get{ return ScriptLocalization.Get("ReinforcementReceivedMessage"); }
		}

		public static string ReinforcementReceivedMessageTitle
		{
			get{ return ScriptLocalization.Get("ReinforcementReceivedMessageTitle"); }
		}

		public static string ReinforcementSentMessage
		{
			get{ return ScriptLocalization.Get("ReinforcementSentMessage"); }
		}

		public static string ReinforcementSentMessageTitle
		{
			get{ return ScriptLocalization.Get("ReinforcementSentMessageTitle"); }
		}

		/// <summary>
		/// The plural "Reinforcements" keys follow ReinforcementSentMessageTitle because after
		/// "Reinforcement" uppercase 'S' (83) sorts before lowercase 's' (115).
		/// </summary>
		public static string ReinforcementsReceivedPushNotificationSubtitle
		{
			get{ return ScriptLocalization.Get("ReinforcementsReceivedPushNotificationSubtitle"); }
		}

		public static string ReinforcementsReceivedPushNotificationTickerText
		{
			get{ return ScriptLocalization.Get("ReinforcementsReceivedPushNotificationTickerText"); }
		}

		public static string ReinforcementsSentHomeMessage
		{
			get{ return ScriptLocalization.Get("ReinforcementsSentHomeMessage"); }
		}

		public static string ReinforcementsSentHomeTitle
		{
			get{ return ScriptLocalization.Get("ReinforcementsSentHomeTitle"); }
		}

		public static string Reinforcing
		{
			get{ return ScriptLocalization.Get("Reinforcing"); }
		}

		public static string Remove
		{
			get{ return ScriptLocalization.Get("Remove"); }
		}

		public static string ReplaceAttackDefenseBoostDescription
		{
			get{ return ScriptLocalization.Get("ReplaceAttackDefenseBoostDescription"); }
		}

		public static string ReplaceBoostDescription
		{
			get{ return ScriptLocalization.Get("ReplaceBoostDescription"); }
		}

		public static string ReplaceBoostPopUp
		{
			get{ return ScriptLocalization.Get("ReplaceBoostPopUp"); }
		}

		public static string ReplaceShieldDescription
		{
			get{ return ScriptLocalization.Get("ReplaceShieldDescription"); }
		}

		public static string ReplaceShieldPopUp
		{
			get{ return ScriptLocalization.Get("ReplaceShieldPopUp"); }
		}

		public static string ReportKingTaxSubtitle
		{
			get{ return ScriptLocalization.Get("ReportKingTaxSubtitle"); }
		}

		public static string ReportKingTaxText
		{
			get{ return ScriptLocalization.Get("ReportKingTaxText"); }
		}

		public static string ReportKingTaxTitle
		{
			get{ return ScriptLocalization.Get("ReportKingTaxTitle"); }
		}

		/// <summary>
		/// ReportsTab follows the ReportKingTax keys because after "Report" uppercase 'K' (75)
		/// sorts before lowercase 's' (115).
		/// </summary>
		public static string ReportsTab
		{
			get{ return ScriptLocalization.Get("ReportsTab"); }
		}

		public static string Requirements
		{
			get{ return ScriptLocalization.Get("Requirements"); }
		}

		public static string RequirementsNotMet
		{
			get{ return ScriptLocalization.Get("RequirementsNotMet"); }
		}

		public static string Research
		{
			get{ return ScriptLocalization.Get("Research"); }
		}

		public static string ResearchAdvancedVault
		{
			get{ return ScriptLocalization.Get("ResearchAdvancedVault"); }
		}

		public static string ResearchAdvancedVaultBonus
		{
			get{ return ScriptLocalization.Get("ResearchAdvancedVaultBonus"); }
		}

		public static string ResearchAdvancedVaultDetails
		{
			get{ return ScriptLocalization.Get("ResearchAdvancedVaultDetails"); }
		}

		public static string ResearchArmoredSwordsmen
		{
			get{ return ScriptLocalization.Get("ResearchArmoredSwordsmen"); }
		}

		public static string ResearchArmoredSwordsmenDetails
		{
			get{ return ScriptLocalization.Get("ResearchArmoredSwordsmenDetails"); }
		}

		/// <summary>
		/// The Bonus and Details getters beside each research name are separate keys. Reading all
		/// three performs three independent lookups, and each one can fail or fall back on its own.
		/// </summary>
		public static string ResearchAttackRallyCapacity
		{
			get{ return ScriptLocalization.Get("ResearchAttackRallyCapacity"); }
		}

		public static string ResearchAttackRallyCapacityBonus
		{
			get{ return ScriptLocalization.Get("ResearchAttackRallyCapacityBonus"); }
		}

		public static string ResearchAttackRallyCapacityDetails
		{
			get{ return ScriptLocalization.Get("ResearchAttackRallyCapacityDetails"); }
		}

		/// <summary>
		/// Adding a getter means picking its place by the same ordinal comparison.
		/// "ResearchBallista" follows "ResearchAttackRallyCapacityDetails" because 'B' follows 'A'
		/// at the ninth character. A misplaced getter still works; only the ordering convention
		/// breaks.
		/// </summary>
		public static string ResearchBallista
		{
			get{ return ScriptLocalization.Get("ResearchBallista"); }
		}

		public static string ResearchBallistaDetails
		{
			get{ return ScriptLocalization.Get("ResearchBallistaDetails"); }
		}
	}
}
