/*
 * Gives read-only static properties that each return one quest long-description text. Each getter
 * passes a string literal, spelled the same as its own name, to Get and returns what Get returns.
 * The class stores nothing and caches nothing, so every read runs a new lookup. The properties do
 * not depend on each other and can be read in any order.
 */
using UnityEngine;

namespace I2.Loc
{
public static partial class ScriptLocalization  
{
	/// <summary>
	/// Every line follows one pattern: a getter-only static property whose string literal matches
	/// its name character for character. Only the literal reaches Get. Renaming a property
	/// therefore keeps its lookup working, but editing only the literal quietly asks for a
	/// different key, and the compiler does not check that the two agree. The class is static, so
	/// there is no instance to create or set up before a property is read.
	/// </summary>
	public static string QuestLongDescription223	{ get { return Get("QuestLongDescription223"); } }
	/// <summary>
	/// Nothing is cached, so each read of a property returns whatever Get yields at that moment. If
	/// the active language changes, the next read follows it. A caller that stores the returned
	/// string in a field keeps the text of the language that was active when it read it, and must
	/// read the property again to update.
	/// </summary>
	public static string QuestLongDescription224	{ get { return Get("QuestLongDescription224"); } }
	public static string QuestLongDescription225	{ get { return Get("QuestLongDescription225"); } }
	public static string QuestLongDescription226	{ get { return Get("QuestLongDescription226"); } }
	public static string QuestLongDescription227	{ get { return Get("QuestLongDescription227"); } }
	public static string QuestLongDescription228	{ get { return Get("QuestLongDescription228"); } }
	/// <summary>
	/// Entries are sorted as text, not as numbers. That is why 23 follows 228: the second
	/// characters are '2' and '3', and since '2' sorts before '3', "228" comes before "23" even
	/// though 228 is the larger number.
	/// </summary>
	public static string QuestLongDescription23	{ get { return Get("QuestLongDescription23"); } }
	/// <summary>
	/// The same text ordering puts "23" before "231": when one key is a prefix of another, the
	/// shorter key sorts first. The order of declarations has no effect on behaviour. It only makes
	/// a key easy to find when reading or adding entries.
	/// </summary>
	public static string QuestLongDescription231	{ get { return Get("QuestLongDescription231"); } }
	public static string QuestLongDescription232	{ get { return Get("QuestLongDescription232"); } }
	public static string QuestLongDescription233	{ get { return Get("QuestLongDescription233"); } }
	public static string QuestLongDescription234	{ get { return Get("QuestLongDescription234"); } }
	public static string QuestLongDescription235	{ get { return Get("QuestLongDescription235"); } }
	public static string QuestLongDescription236	{ get { return Get("QuestLongDescription236"); } }
	public static string QuestLongDescription237	{ get { return Get("QuestLongDescription237"); } }
	public static string QuestLongDescription238	{ get { return Get("QuestLongDescription238"); } }
	public static string QuestLongDescription239	{ get { return Get("QuestLongDescription239"); } }
	/// <summary>
	/// 24 sits between 239 and 240 for the same reason. Comparing "239" and "24" stops at the
	/// second character, where '3' is before '4'. Comparing "24" and "240", "24" is a prefix of
	/// "240", so it comes first.
	/// </summary>
	public static string QuestLongDescription24	{ get { return Get("QuestLongDescription24"); } }
	public static string QuestLongDescription240	{ get { return Get("QuestLongDescription240"); } }
	public static string QuestLongDescription241	{ get { return Get("QuestLongDescription241"); } }
	public static string QuestLongDescription242	{ get { return Get("QuestLongDescription242"); } }
	public static string QuestLongDescription243	{ get { return Get("QuestLongDescription243"); } }
	public static string QuestLongDescription244	{ get { return Get("QuestLongDescription244"); } }
	public static string QuestLongDescription245	{ get { return Get("QuestLongDescription245"); } }
	public static string QuestLongDescription246	{ get { return Get("QuestLongDescription246"); } }
	public static string QuestLongDescription247	{ get { return Get("QuestLongDescription247"); } }
	public static string QuestLongDescription248	{ get { return Get("QuestLongDescription248"); } }
	public static string QuestLongDescription249	{ get { return Get("QuestLongDescription249"); } }
	/// <summary>
	/// A property can be added anywhere in the class body without changing how the others behave.
	/// Putting it at its text-sorted position makes it easy to see whether a key is already present
	/// before adding it again.
	/// </summary>
	public static string QuestLongDescription250	{ get { return Get("QuestLongDescription250"); } }
	public static string QuestLongDescription251	{ get { return Get("QuestLongDescription251"); } }
	public static string QuestLongDescription252	{ get { return Get("QuestLongDescription252"); } }
	public static string QuestLongDescription253	{ get { return Get("QuestLongDescription253"); } }
	public static string QuestLongDescription254	{ get { return Get("QuestLongDescription254"); } }
	public static string QuestLongDescription255	{ get { return Get("QuestLongDescription255"); } }
	public static string QuestLongDescription256	{ get { return Get("QuestLongDescription256"); } }
	public static string QuestLongDescription257	{ get { return Get("QuestLongDescription257"); } }
	public static string QuestLongDescription258	{ get { return Get("QuestLongDescription258"); } }
	public static string QuestLongDescription259	{ get { return Get("QuestLongDescription259"); } }
	/// <summary>
	/// 26 follows 259 because "25..." sorts before "26...". It precedes 260 because "26" is a
	/// prefix of "260".
	/// </summary>
	public static string QuestLongDescription26	{ get { return Get("QuestLongDescription26"); } }
	public static string QuestLongDescription260	{ get { return Get("QuestLongDescription260"); } }
	public static string QuestLongDescription261	{ get { return Get("QuestLongDescription261"); } }
	public static string QuestLongDescription262	{ get { return Get("QuestLongDescription262"); } }
	public static string QuestLongDescription263	{ get { return Get("QuestLongDescription263"); } }
	public static string QuestLongDescription264	{ get { return Get("QuestLongDescription264"); } }
	public static string QuestLongDescription265	{ get { return Get("QuestLongDescription265"); } }
	public static string QuestLongDescription266	{ get { return Get("QuestLongDescription266"); } }
	public static string QuestLongDescription267	{ get { return Get("QuestLongDescription267"); } }
	public static string QuestLongDescription268	{ get { return Get("QuestLongDescription268"); } }
	public static string QuestLongDescription269	{ get { return Get("QuestLongDescription269"); } }
	public static string QuestLongDescription270	{ get { return Get("QuestLongDescription270"); } }
	public static string QuestLongDescription271	{ get { return Get("QuestLongDescription271"); } }
	public static string QuestLongDescription272	{ get { return Get("QuestLongDescription272"); } }
	public static string QuestLongDescription273	{ get { return Get("QuestLongDescription273"); } }
	public static string QuestLongDescription274	{ get { return Get("QuestLongDescription274"); } }
	public static string QuestLongDescription275	{ get { return Get("QuestLongDescription275"); } }
	public static string QuestLongDescription276	{ get { return Get("QuestLongDescription276"); } }
	public static string QuestLongDescription277	{ get { return Get("QuestLongDescription277"); } }
	public static string QuestLongDescription278	{ get { return Get("QuestLongDescription278"); } }
	public static string QuestLongDescription279	{ get { return Get("QuestLongDescription279"); } }
	/// <summary>
	/// Reading a property costs one Get call each time. Code that shows the same description every
	/// frame makes that call every frame. Holding the string locally avoids the repeated call, but
	/// the held string then stays in the language it was read in, as noted above.
	/// </summary>
	public static string QuestLongDescription280	{ get { return Get("QuestLongDescription280"); } }
	public static string QuestLongDescription281	{ get { return Get("QuestLongDescription281"); } }
	public static string QuestLongDescription282	{ get { return Get("QuestLongDescription282"); } }
	public static string QuestLongDescription283	{ get { return Get("QuestLongDescription283"); } }
	public static string QuestLongDescription284	{ get { return Get("QuestLongDescription284"); } }
	public static string QuestLongDescription285	{ get { return Get("QuestLongDescription285"); } }
	public static string QuestLongDescription286	{ get { return Get("QuestLongDescription286"); } }
	public static string QuestLongDescription287	{ get { return Get("QuestLongDescription287"); } }
	public static string QuestLongDescription288	{ get { return Get("QuestLongDescription288"); } }
	public static string QuestLongDescription289	{ get { return Get("QuestLongDescription289"); } }
	/// <summary>
	/// 29 sits between 289 and 290: "28..." sorts before "29...", and "29" is a prefix of "290".
	/// </summary>
	public static string QuestLongDescription29	{ get { return Get("QuestLongDescription29"); } }
	public static string QuestLongDescription290	{ get { return Get("QuestLongDescription290"); } }
	public static string QuestLongDescription291	{ get { return Get("QuestLongDescription291"); } }
	public static string QuestLongDescription292	{ get { return Get("QuestLongDescription292"); } }
	public static string QuestLongDescription293	{ get { return Get("QuestLongDescription293"); } }
	public static string QuestLongDescription294	{ get { return Get("QuestLongDescription294"); } }
	public static string QuestLongDescription295	{ get { return Get("QuestLongDescription295"); } }
	public static string QuestLongDescription296	{ get { return Get("QuestLongDescription296"); } }
	public static string QuestLongDescription297	{ get { return Get("QuestLongDescription297"); } }
	public static string QuestLongDescription298	{ get { return Get("QuestLongDescription298"); } }
	public static string QuestLongDescription299	{ get { return Get("QuestLongDescription299"); } }
	/// <summary>
	/// A single-digit key sorts after every key that begins with '2'. So "3" comes after "299",
	/// because '3' is greater than '2' at the first character. "3" then comes before "30" because
	/// it is a prefix of it.
	/// </summary>
	public static string QuestLongDescription3	{ get { return Get("QuestLongDescription3"); } }
	/// <summary>
	/// From here on, keys beginning with '3' follow the same rule: each two-digit key comes
	/// directly before the three-digit keys that extend it, as 30 comes before 300.
	/// </summary>
	public static string QuestLongDescription30	{ get { return Get("QuestLongDescription30"); } }
	public static string QuestLongDescription300	{ get { return Get("QuestLongDescription300"); } }
	public static string QuestLongDescription301	{ get { return Get("QuestLongDescription301"); } }
	public static string QuestLongDescription302	{ get { return Get("QuestLongDescription302"); } }
	public static string QuestLongDescription303	{ get { return Get("QuestLongDescription303"); } }
	public static string QuestLongDescription304	{ get { return Get("QuestLongDescription304"); } }
	public static string QuestLongDescription305	{ get { return Get("QuestLongDescription305"); } }
	public static string QuestLongDescription306	{ get { return Get("QuestLongDescription306"); } }
	public static string QuestLongDescription307	{ get { return Get("QuestLongDescription307"); } }
	public static string QuestLongDescription308	{ get { return Get("QuestLongDescription308"); } }
	public static string QuestLongDescription309	{ get { return Get("QuestLongDescription309"); } }
	/// <summary>
	/// 31 appears after 309 and before 310. Comparing "30..." with "31" decides at the second
	/// character, and "31" is a prefix of "310".
	/// </summary>
	public static string QuestLongDescription31	{ get { return Get("QuestLongDescription31"); } }
	public static string QuestLongDescription310	{ get { return Get("QuestLongDescription310"); } }
	public static string QuestLongDescription32	{ get { return Get("QuestLongDescription32"); } }
	/// <summary>
	/// The key numbers are not consecutive: after 32 the next key is 327. Code that maps a quest
	/// number to its text cannot assume that a property with that number appears here. It has to
	/// use the keys that are actually present.
	/// </summary>
	public static string QuestLongDescription327	{ get { return Get("QuestLongDescription327"); } }
	public static string QuestLongDescription328	{ get { return Get("QuestLongDescription328"); } }
	public static string QuestLongDescription329	{ get { return Get("QuestLongDescription329"); } }
	public static string QuestLongDescription33	{ get { return Get("QuestLongDescription33"); } }
	public static string QuestLongDescription34	{ get { return Get("QuestLongDescription34"); } }
	public static string QuestLongDescription35	{ get { return Get("QuestLongDescription35"); } }
	public static string QuestLongDescription36	{ get { return Get("QuestLongDescription36"); } }
	/// <summary>
	/// 365 comes after 36 because "36" is a prefix of "365". It also shows the same gap pattern:
	/// the keys below pass from 366 directly to 368, and from 369 to 371.
	/// </summary>
	public static string QuestLongDescription365	{ get { return Get("QuestLongDescription365"); } }
	public static string QuestLongDescription366	{ get { return Get("QuestLongDescription366"); } }
	public static string QuestLongDescription368	{ get { return Get("QuestLongDescription368"); } }
	public static string QuestLongDescription369	{ get { return Get("QuestLongDescription369"); } }
	/// <summary>
	/// 37 sits between 369 and 371 by the same text comparison: "36..." comes before "37", and "37"
	/// is a prefix of "371".
	/// </summary>
	public static string QuestLongDescription37	{ get { return Get("QuestLongDescription37"); } }
	public static string QuestLongDescription371	{ get { return Get("QuestLongDescription371"); } }
	public static string QuestLongDescription372	{ get { return Get("QuestLongDescription372"); } }
	public static string QuestLongDescription374	{ get { return Get("QuestLongDescription374"); } }
	public static string QuestLongDescription375	{ get { return Get("QuestLongDescription375"); } }
	public static string QuestLongDescription38	{ get { return Get("QuestLongDescription38"); } }
	public static string QuestLongDescription381	{ get { return Get("QuestLongDescription381"); } }
	public static string QuestLongDescription382	{ get { return Get("QuestLongDescription382"); } }
	public static string QuestLongDescription383	{ get { return Get("QuestLongDescription383"); } }
	public static string QuestLongDescription384	{ get { return Get("QuestLongDescription384"); } }
	public static string QuestLongDescription385	{ get { return Get("QuestLongDescription385"); } }
	public static string QuestLongDescription386	{ get { return Get("QuestLongDescription386"); } }
	public static string QuestLongDescription387	{ get { return Get("QuestLongDescription387"); } }
	public static string QuestLongDescription388	{ get { return Get("QuestLongDescription388"); } }
	public static string QuestLongDescription389	{ get { return Get("QuestLongDescription389"); } }
	/// <summary>
	/// 39 is placed after 389 and before 390, so every key that starts with "39" stays together in
	/// this block.
	/// </summary>
	public static string QuestLongDescription39	{ get { return Get("QuestLongDescription39"); } }
	public static string QuestLongDescription390	{ get { return Get("QuestLongDescription390"); } }
	public static string QuestLongDescription391	{ get { return Get("QuestLongDescription391"); } }
	public static string QuestLongDescription392	{ get { return Get("QuestLongDescription392"); } }
	public static string QuestLongDescription393	{ get { return Get("QuestLongDescription393"); } }
	public static string QuestLongDescription394	{ get { return Get("QuestLongDescription394"); } }
	public static string QuestLongDescription395	{ get { return Get("QuestLongDescription395"); } }
	public static string QuestLongDescription396	{ get { return Get("QuestLongDescription396"); } }
	public static string QuestLongDescription397	{ get { return Get("QuestLongDescription397"); } }
	public static string QuestLongDescription398	{ get { return Get("QuestLongDescription398"); } }
	public static string QuestLongDescription399	{ get { return Get("QuestLongDescription399"); } }
	/// <summary>
	/// "4" comes after "399" for the same reason "3" came after "299": its first character is
	/// larger. "4" is also a prefix of "400", so it comes before it.
	/// </summary>
	public static string QuestLongDescription4	{ get { return Get("QuestLongDescription4"); } }
	public static string QuestLongDescription400	{ get { return Get("QuestLongDescription400"); } }
	public static string QuestLongDescription401	{ get { return Get("QuestLongDescription401"); } }
	public static string QuestLongDescription402	{ get { return Get("QuestLongDescription402"); } }
	public static string QuestLongDescription403	{ get { return Get("QuestLongDescription403"); } }
	public static string QuestLongDescription404	{ get { return Get("QuestLongDescription404"); } }
	public static string QuestLongDescription405	{ get { return Get("QuestLongDescription405"); } }
	public static string QuestLongDescription406	{ get { return Get("QuestLongDescription406"); } }
	public static string QuestLongDescription407	{ get { return Get("QuestLongDescription407"); } }
	public static string QuestLongDescription408	{ get { return Get("QuestLongDescription408"); } }
	public static string QuestLongDescription409	{ get { return Get("QuestLongDescription409"); } }
	/// <summary>
	/// 41 follows 409 and comes before 410. In text order a short key always sits in front of the
	/// longer keys that begin with it.
	/// </summary>
	public static string QuestLongDescription41	{ get { return Get("QuestLongDescription41"); } }
	public static string QuestLongDescription410	{ get { return Get("QuestLongDescription410"); } }
	public static string QuestLongDescription411	{ get { return Get("QuestLongDescription411"); } }
	public static string QuestLongDescription412	{ get { return Get("QuestLongDescription412"); } }
	public static string QuestLongDescription413	{ get { return Get("QuestLongDescription413"); } }
	public static string QuestLongDescription414	{ get { return Get("QuestLongDescription414"); } }
	public static string QuestLongDescription415	{ get { return Get("QuestLongDescription415"); } }
	public static string QuestLongDescription416	{ get { return Get("QuestLongDescription416"); } }
	public static string QuestLongDescription417	{ get { return Get("QuestLongDescription417"); } }
	public static string QuestLongDescription418	{ get { return Get("QuestLongDescription418"); } }
	public static string QuestLongDescription419	{ get { return Get("QuestLongDescription419"); } }
	public static string QuestLongDescription42	{ get { return Get("QuestLongDescription42"); } }
	public static string QuestLongDescription420	{ get { return Get("QuestLongDescription420"); } }
	public static string QuestLongDescription421	{ get { return Get("QuestLongDescription421"); } }
	public static string QuestLongDescription422	{ get { return Get("QuestLongDescription422"); } }
	public static string QuestLongDescription423	{ get { return Get("QuestLongDescription423"); } }
	public static string QuestLongDescription424	{ get { return Get("QuestLongDescription424"); } }
	public static string QuestLongDescription43	{ get { return Get("QuestLongDescription43"); } }
	/// <summary>
	/// After 43 the next key is 435. As with 32 and 327, a run of numbers in between has no
	/// property in this class.
	/// </summary>
	public static string QuestLongDescription435	{ get { return Get("QuestLongDescription435"); } }
	public static string QuestLongDescription436	{ get { return Get("QuestLongDescription436"); } }
	public static string QuestLongDescription437	{ get { return Get("QuestLongDescription437"); } }
	public static string QuestLongDescription438	{ get { return Get("QuestLongDescription438"); } }
	public static string QuestLongDescription439	{ get { return Get("QuestLongDescription439"); } }
	public static string QuestLongDescription440	{ get { return Get("QuestLongDescription440"); } }
	public static string QuestLongDescription441	{ get { return Get("QuestLongDescription441"); } }
	public static string QuestLongDescription442	{ get { return Get("QuestLongDescription442"); } }
	public static string QuestLongDescription443	{ get { return Get("QuestLongDescription443"); } }
	public static string QuestLongDescription444	{ get { return Get("QuestLongDescription444"); } }
	public static string QuestLongDescription445	{ get { return Get("QuestLongDescription445"); } }
	public static string QuestLongDescription446	{ get { return Get("QuestLongDescription446"); } }
	public static string QuestLongDescription447	{ get { return Get("QuestLongDescription447"); } }
	public static string QuestLongDescription448	{ get { return Get("QuestLongDescription448"); } }
	public static string QuestLongDescription449	{ get { return Get("QuestLongDescription449"); } }
	/// <summary>
	/// 45 comes after 449 and before 450. This is the same text ordering used throughout the file
	/// and has no effect on what any property returns.
	/// </summary>
	public static string QuestLongDescription45	{ get { return Get("QuestLongDescription45"); } }
	public static string QuestLongDescription450	{ get { return Get("QuestLongDescription450"); } }
	public static string QuestLongDescription451	{ get { return Get("QuestLongDescription451"); } }
	public static string QuestLongDescription452	{ get { return Get("QuestLongDescription452"); } }
	public static string QuestLongDescription453	{ get { return Get("QuestLongDescription453"); } }
	public static string QuestLongDescription454	{ get { return Get("QuestLongDescription454"); } }
	public static string QuestLongDescription455	{ get { return Get("QuestLongDescription455"); } }
	public static string QuestLongDescription456	{ get { return Get("QuestLongDescription456"); } }
	public static string QuestLongDescription457	{ get { return Get("QuestLongDescription457"); } }
	public static string QuestLongDescription458	{ get { return Get("QuestLongDescription458"); } }
	public static string QuestLongDescription459	{ get { return Get("QuestLongDescription459"); } }
	public static string QuestLongDescription46	{ get { return Get("QuestLongDescription46"); } }
	public static string QuestLongDescription460	{ get { return Get("QuestLongDescription460"); } }
	public static string QuestLongDescription461	{ get { return Get("QuestLongDescription461"); } }
	/// <summary>
	/// Each key string is passed unchanged to Get. There is no prefix, suffix or formatting step
	/// applied to it, so the key sent to Get is exactly the text between the quotes.
	/// </summary>
	public static string QuestLongDescription462	{ get { return Get("QuestLongDescription462"); } }
	public static string QuestLongDescription463	{ get { return Get("QuestLongDescription463"); } }
	public static string QuestLongDescription464	{ get { return Get("QuestLongDescription464"); } }
	public static string QuestLongDescription465	{ get { return Get("QuestLongDescription465"); } }
	public static string QuestLongDescription466	{ get { return Get("QuestLongDescription466"); } }
	public static string QuestLongDescription467	{ get { return Get("QuestLongDescription467"); } }
	public static string QuestLongDescription468	{ get { return Get("QuestLongDescription468"); } }
	public static string QuestLongDescription469	{ get { return Get("QuestLongDescription469"); } }
	public static string QuestLongDescription47	{ get { return Get("QuestLongDescription47"); } }
	public static string QuestLongDescription470	{ get { return Get("QuestLongDescription470"); } }
	public static string QuestLongDescription471	{ get { return Get("QuestLongDescription471"); } }
	public static string QuestLongDescription472	{ get { return Get("QuestLongDescription472"); } }
	public static string QuestLongDescription473	{ get { return Get("QuestLongDescription473"); } }
	public static string QuestLongDescription474	{ get { return Get("QuestLongDescription474"); } }
	public static string QuestLongDescription475	{ get { return Get("QuestLongDescription475"); } }
	public static string QuestLongDescription476	{ get { return Get("QuestLongDescription476"); } }
	public static string QuestLongDescription477	{ get { return Get("QuestLongDescription477"); } }
	public static string QuestLongDescription478	{ get { return Get("QuestLongDescription478"); } }
	public static string QuestLongDescription479	{ get { return Get("QuestLongDescription479"); } }
	public static string QuestLongDescription48	{ get { return Get("QuestLongDescription48"); } }
	public static string QuestLongDescription480	{ get { return Get("QuestLongDescription480"); } }
	public static string QuestLongDescription481	{ get { return Get("QuestLongDescription481"); } }
	public static string QuestLongDescription482	{ get { return Get("QuestLongDescription482"); } }
	public static string QuestLongDescription483	{ get { return Get("QuestLongDescription483"); } }
	public static string QuestLongDescription484	{ get { return Get("QuestLongDescription484"); } }
	public static string QuestLongDescription485	{ get { return Get("QuestLongDescription485"); } }
	public static string QuestLongDescription486	{ get { return Get("QuestLongDescription486"); } }
	public static string QuestLongDescription487	{ get { return Get("QuestLongDescription487"); } }
	public static string QuestLongDescription488	{ get { return Get("QuestLongDescription488"); } }
	public static string QuestLongDescription489	{ get { return Get("QuestLongDescription489"); } }
	/// <summary>
	/// 49 lies between 489 and 490. Text comparison decides at the second character, and "49" is a
	/// prefix of "490".
	/// </summary>
	public static string QuestLongDescription49	{ get { return Get("QuestLongDescription49"); } }
	public static string QuestLongDescription490	{ get { return Get("QuestLongDescription490"); } }
	public static string QuestLongDescription491	{ get { return Get("QuestLongDescription491"); } }
	public static string QuestLongDescription492	{ get { return Get("QuestLongDescription492"); } }
	public static string QuestLongDescription493	{ get { return Get("QuestLongDescription493"); } }
	public static string QuestLongDescription494	{ get { return Get("QuestLongDescription494"); } }
	public static string QuestLongDescription495	{ get { return Get("QuestLongDescription495"); } }
	public static string QuestLongDescription496	{ get { return Get("QuestLongDescription496"); } }
	public static string QuestLongDescription497	{ get { return Get("QuestLongDescription497"); } }
	public static string QuestLongDescription498	{ get { return Get("QuestLongDescription498"); } }
	public static string QuestLongDescription499	{ get { return Get("QuestLongDescription499"); } }
	/// <summary>
	/// "5" follows "499" because '5' is greater than '4' at the first character. It precedes "50"
	/// because it is a prefix of it. This is the last single-digit key in the class.
	/// </summary>
	public static string QuestLongDescription5	{ get { return Get("QuestLongDescription5"); } }
	public static string QuestLongDescription50	{ get { return Get("QuestLongDescription50"); } }
	/// <summary>
	/// 500 follows 50 as its extension. From here to the end the keys run in unbroken text order
	/// from 500 to 575, with the two-digit keys 51 to 57 placed in front of their own hundreds.
	/// </summary>
	public static string QuestLongDescription500	{ get { return Get("QuestLongDescription500"); } }
	public static string QuestLongDescription501	{ get { return Get("QuestLongDescription501"); } }
	public static string QuestLongDescription502	{ get { return Get("QuestLongDescription502"); } }
	public static string QuestLongDescription503	{ get { return Get("QuestLongDescription503"); } }
	public static string QuestLongDescription504	{ get { return Get("QuestLongDescription504"); } }
	public static string QuestLongDescription505	{ get { return Get("QuestLongDescription505"); } }
	public static string QuestLongDescription506	{ get { return Get("QuestLongDescription506"); } }
	public static string QuestLongDescription507	{ get { return Get("QuestLongDescription507"); } }
	public static string QuestLongDescription508	{ get { return Get("QuestLongDescription508"); } }
	public static string QuestLongDescription509	{ get { return Get("QuestLongDescription509"); } }
	public static string QuestLongDescription51	{ get { return Get("QuestLongDescription51"); } }
	public static string QuestLongDescription510	{ get { return Get("QuestLongDescription510"); } }
	public static string QuestLongDescription511	{ get { return Get("QuestLongDescription511"); } }
	public static string QuestLongDescription512	{ get { return Get("QuestLongDescription512"); } }
	public static string QuestLongDescription513	{ get { return Get("QuestLongDescription513"); } }
	public static string QuestLongDescription514	{ get { return Get("QuestLongDescription514"); } }
	public static string QuestLongDescription515	{ get { return Get("QuestLongDescription515"); } }
	public static string QuestLongDescription516	{ get { return Get("QuestLongDescription516"); } }
	public static string QuestLongDescription517	{ get { return Get("QuestLongDescription517"); } }
	public static string QuestLongDescription518	{ get { return Get("QuestLongDescription518"); } }
	public static string QuestLongDescription519	{ get { return Get("QuestLongDescription519"); } }
	/// <summary>
	/// 52 comes after 519 and before 520, because "51..." sorts before "52" and "52" is a prefix of
	/// "520".
	/// </summary>
	public static string QuestLongDescription52	{ get { return Get("QuestLongDescription52"); } }
	public static string QuestLongDescription520	{ get { return Get("QuestLongDescription520"); } }
	public static string QuestLongDescription521	{ get { return Get("QuestLongDescription521"); } }
	public static string QuestLongDescription522	{ get { return Get("QuestLongDescription522"); } }
	public static string QuestLongDescription523	{ get { return Get("QuestLongDescription523"); } }
	public static string QuestLongDescription524	{ get { return Get("QuestLongDescription524"); } }
	public static string QuestLongDescription525	{ get { return Get("QuestLongDescription525"); } }
	public static string QuestLongDescription526	{ get { return Get("QuestLongDescription526"); } }
	public static string QuestLongDescription527	{ get { return Get("QuestLongDescription527"); } }
	public static string QuestLongDescription528	{ get { return Get("QuestLongDescription528"); } }
	public static string QuestLongDescription529	{ get { return Get("QuestLongDescription529"); } }
	public static string QuestLongDescription53	{ get { return Get("QuestLongDescription53"); } }
	public static string QuestLongDescription530	{ get { return Get("QuestLongDescription530"); } }
	public static string QuestLongDescription531	{ get { return Get("QuestLongDescription531"); } }
	public static string QuestLongDescription532	{ get { return Get("QuestLongDescription532"); } }
	public static string QuestLongDescription533	{ get { return Get("QuestLongDescription533"); } }
	public static string QuestLongDescription534	{ get { return Get("QuestLongDescription534"); } }
	public static string QuestLongDescription535	{ get { return Get("QuestLongDescription535"); } }
	public static string QuestLongDescription536	{ get { return Get("QuestLongDescription536"); } }
	public static string QuestLongDescription537	{ get { return Get("QuestLongDescription537"); } }
	public static string QuestLongDescription538	{ get { return Get("QuestLongDescription538"); } }
	public static string QuestLongDescription539	{ get { return Get("QuestLongDescription539"); } }
	/// <summary>
	/// 54 appears between 539 and 540. The placement is alphabetical and does not reflect any
	/// grouping of quests.
	/// </summary>
	public static string QuestLongDescription54	{ get { return Get("QuestLongDescription54"); } }
	public static string QuestLongDescription540	{ get { return Get("QuestLongDescription540"); } }
	public static string QuestLongDescription541	{ get { return Get("QuestLongDescription541"); } }
	public static string QuestLongDescription542	{ get { return Get("QuestLongDescription542"); } }
	public static string QuestLongDescription543	{ get { return Get("QuestLongDescription543"); } }
	public static string QuestLongDescription544	{ get { return Get("QuestLongDescription544"); } }
	public static string QuestLongDescription545	{ get { return Get("QuestLongDescription545"); } }
	public static string QuestLongDescription546	{ get { return Get("QuestLongDescription546"); } }
	public static string QuestLongDescription547	{ get { return Get("QuestLongDescription547"); } }
	public static string QuestLongDescription548	{ get { return Get("QuestLongDescription548"); } }
	public static string QuestLongDescription549	{ get { return Get("QuestLongDescription549"); } }
	public static string QuestLongDescription55	{ get { return Get("QuestLongDescription55"); } }
	public static string QuestLongDescription550	{ get { return Get("QuestLongDescription550"); } }
	public static string QuestLongDescription551	{ get { return Get("QuestLongDescription551"); } }
	public static string QuestLongDescription552	{ get { return Get("QuestLongDescription552"); } }
	public static string QuestLongDescription553	{ get { return Get("QuestLongDescription553"); } }
	public static string QuestLongDescription554	{ get { return Get("QuestLongDescription554"); } }
	public static string QuestLongDescription555	{ get { return Get("QuestLongDescription555"); } }
	public static string QuestLongDescription556	{ get { return Get("QuestLongDescription556"); } }
	public static string QuestLongDescription557	{ get { return Get("QuestLongDescription557"); } }
	public static string QuestLongDescription558	{ get { return Get("QuestLongDescription558"); } }
	public static string QuestLongDescription559	{ get { return Get("QuestLongDescription559"); } }
	/// <summary>
	/// 56 follows 559, and 57 will likewise follow 569. Any new key in this range should go at the
	/// point where its text sorts.
	/// </summary>
	public static string QuestLongDescription56	{ get { return Get("QuestLongDescription56"); } }
	public static string QuestLongDescription560	{ get { return Get("QuestLongDescription560"); } }
	public static string QuestLongDescription561	{ get { return Get("QuestLongDescription561"); } }
	public static string QuestLongDescription562	{ get { return Get("QuestLongDescription562"); } }
	public static string QuestLongDescription563	{ get { return Get("QuestLongDescription563"); } }
	public static string QuestLongDescription564	{ get { return Get("QuestLongDescription564"); } }
	public static string QuestLongDescription565	{ get { return Get("QuestLongDescription565"); } }
	public static string QuestLongDescription566	{ get { return Get("QuestLongDescription566"); } }
	public static string QuestLongDescription567	{ get { return Get("QuestLongDescription567"); } }
	public static string QuestLongDescription568	{ get { return Get("QuestLongDescription568"); } }
	public static string QuestLongDescription569	{ get { return Get("QuestLongDescription569"); } }
	public static string QuestLongDescription57	{ get { return Get("QuestLongDescription57"); } }
	public static string QuestLongDescription570	{ get { return Get("QuestLongDescription570"); } }
	public static string QuestLongDescription571	{ get { return Get("QuestLongDescription571"); } }
	public static string QuestLongDescription572	{ get { return Get("QuestLongDescription572"); } }
	public static string QuestLongDescription573	{ get { return Get("QuestLongDescription573"); } }
	public static string QuestLongDescription574	{ get { return Get("QuestLongDescription574"); } }
	/// <summary>
	/// This is the highest key in the class. A new property can be added after it or at its sorted
	/// position. Two members cannot share a name anywhere in a partial class, so declaring a key a
	/// second time, even in another declaration of ScriptLocalization, is a compile error rather
	/// than a silent override.
	/// </summary>
	public static string QuestLongDescription575	{ get { return Get("QuestLongDescription575"); } }
}

}
