/*
 * Maps fixed quest description keys to read-only static string properties on the shared
 * ScriptLocalization class, so callers name a quest text as a member instead of typing its key.
 * Each getter passes a string literal equal to its own property name to Get and returns that
 * result unchanged. Because the class is partial, these members join the other ScriptLocalization
 * declarations in namespace I2.Loc into one type at compile time. No field is shared and no value
 * is stored, so properties can be read in any order and each read repeats its own lookup.
 */
using UnityEngine;

namespace I2.Loc
{
    public static partial class ScriptLocalization
    {
        //QuestLongDescription
        public static string QuestLongDescription898 { get { return Get("QuestLongDescription898"); } }
        /// <summary>
        /// The property name and the literal passed to Get must stay letter for letter identical:
        /// renaming only the property still compiles, but the getter keeps looking up the old key,
        /// and editing only the literal makes the member name describe a different entry than the
        /// one it fetches.
        /// </summary>
        public static string QuestLongDescription899 { get { return Get("QuestLongDescription899"); } }
        /// <summary>
        /// Entries are ordered as strings, not as numbers, which is why 9 appears here between 899
        /// and 900: comparing "899" with "9", the first characters '8' and '9' decide, and
        /// comparing "9" with "90" the shorter prefix comes first.
        /// </summary>
        public static string QuestLongDescription9 { get { return Get("QuestLongDescription9"); } }
        /// <summary>
        /// "90" sorts before "900" because it is a prefix of it, and "900" follows "9" through "90"
        /// for the same reason; a maintainer inserting a new key should keep this character by
        /// character order so a member can be found by scanning.
        /// </summary>
        public static string QuestLongDescription90 { get { return Get("QuestLongDescription90"); } }
        /// <summary>
        /// Nothing is cached in a field: every read of a property like this one calls Get again, so
        /// a caller that reads the property each time it draws text sees the current result, while
        /// a caller that keeps the returned string keeps the text as it was at that moment.
        /// </summary>
        public static string QuestLongDescription900 { get { return Get("QuestLongDescription900"); } }
        /// <summary>
        /// Only a getter is declared, so assigning to the property is a compile error; the text can
        /// only change through whatever Get reads, never through this member.
        /// </summary>
        public static string QuestLongDescription901 { get { return Get("QuestLongDescription901"); } }
        /// <summary>
        /// The members are static, so no ScriptLocalization instance is needed; code reads the
        /// value as ScriptLocalization.QuestLongDescription902 from anywhere the namespace is
        /// visible.
        /// </summary>
        public static string QuestLongDescription902 { get { return Get("QuestLongDescription902"); } }
        /// <summary>
        /// Since the class is declared partial and static here, every other declaration of
        /// ScriptLocalization must also be partial and in namespace I2.Loc exactly; a part in
        /// another namespace would form a separate class and these members would not be merged with
        /// it.
        /// </summary>
        public static string QuestLongDescription903 { get { return Get("QuestLongDescription903"); } }
        /// <summary>
        /// All parts of a partial class share one member list, so adding a property whose name
        /// already exists in any other part of ScriptLocalization fails to compile even though this
        /// file on its own looks valid.
        /// </summary>
        public static string QuestLongDescription904 { get { return Get("QuestLongDescription904"); } }
        /// <summary>
        /// The long and short families use different key prefixes, so QuestLongDescription905 and a
        /// short entry with the same number reach two unrelated keys; sharing a number does not
        /// link them through this code.
        /// </summary>
        public static string QuestLongDescription905 { get { return Get("QuestLongDescription905"); } }
        /// <summary>
        /// The quest number is fixed inside both the member name and the literal, so a quest cannot
        /// be chosen at run time through these properties; code that knows a number only as an int
        /// value has to use something other than these members.
        /// </summary>
        public static string QuestLongDescription906 { get { return Get("QuestLongDescription906"); } }
        /// <summary>
        /// Every getter has the same shape, one call with one constant argument and no branch, so
        /// the only thing that differs between members is the key text; a mistake in a single entry
        /// does not affect any other entry.
        /// </summary>
        public static string QuestLongDescription907 { get { return Get("QuestLongDescription907"); } }
        /// <summary>
        /// After 908 the order jumps to 91: comparing "908" with "91", the second characters '0'
        /// and '1' decide, so every 90x key is listed before 91.
        /// </summary>
        public static string QuestLongDescription908 { get { return Get("QuestLongDescription908"); } }
        /// <summary>
        /// "91" is a prefix of "910", so it comes first; the next line then continues the 91x range
        /// directly.
        /// </summary>
        public static string QuestLongDescription91 { get { return Get("QuestLongDescription91"); } }
        /// <summary>
        /// The numbers are not contiguous: no member exists for 909, so referring to
        /// QuestLongDescription909 would fail at compile time rather than at run time, which shows
        /// a missing text while building.
        /// </summary>
        public static string QuestLongDescription910 { get { return Get("QuestLongDescription910"); } }
        /// <summary>
        /// No member exists for 93 either, so the list goes from 92 straight to 94; the numbering
        /// carries no meaning this code relies on, and nothing here loops over it.
        /// </summary>
        public static string QuestLongDescription92 { get { return Get("QuestLongDescription92"); } }
        /// <summary>
        /// Reading several properties in a row, for example for a list of quests, makes one Get
        /// call per property read; no batching or shared state exists between the calls.
        /// </summary>
        public static string QuestLongDescription94 { get { return Get("QuestLongDescription94"); } }
        /// <summary>
        /// The return type is string and the value is passed through exactly as Get produced it,
        /// with no trimming, formatting or fallback added here.
        /// </summary>
        public static string QuestLongDescription95 { get { return Get("QuestLongDescription95"); } }
        /// <summary>
        /// Callers that need both the long and short text of one quest must read two properties
        /// from two different prefixes; this code offers no member that pairs them.
        /// </summary>
        public static string QuestLongDescription96 { get { return Get("QuestLongDescription96"); } }
        /// <summary>
        /// This is the last long description entry; a new key such as 98 would belong after 97
        /// under the string order used throughout.
        /// </summary>
        public static string QuestLongDescription97 { get { return Get("QuestLongDescription97"); } }

        //QuestShortDescription
        public static string QuestShortDescription1 { get { return Get("QuestShortDescription1"); } }
        /// <summary>
        /// "101" follows "1" because "1" is its prefix; there is no member for 10 or 100, so 101 is
        /// the first three-digit short entry.
        /// </summary>
        public static string QuestShortDescription101 { get { return Get("QuestShortDescription101"); } }
        /// <summary>
        /// From 101 onward the short entries run in string order, each again pairing an identical
        /// property name and key.
        /// </summary>
        public static string QuestShortDescription102 { get { return Get("QuestShortDescription102"); } }
        public static string QuestShortDescription103 { get { return Get("QuestShortDescription103"); } }
        public static string QuestShortDescription104 { get { return Get("QuestShortDescription104"); } }
        /// <summary>
        /// 105 has no member, so the list passes from 104 to 106; code needing a text for 105
        /// cannot reach it through a property.
        /// </summary>
        public static string QuestShortDescription106 { get { return Get("QuestShortDescription106"); } }
        public static string QuestShortDescription107 { get { return Get("QuestShortDescription107"); } }
        public static string QuestShortDescription108 { get { return Get("QuestShortDescription108"); } }
        /// <summary>
        /// "11" sits between "108" and "110": against "108" the second characters '1' and '0' put
        /// it after, and against "110" it is a prefix and so comes first.
        /// </summary>
        public static string QuestShortDescription11 { get { return Get("QuestShortDescription11"); } }
        public static string QuestShortDescription110 { get { return Get("QuestShortDescription110"); } }
        public static string QuestShortDescription111 { get { return Get("QuestShortDescription111"); } }
        public static string QuestShortDescription112 { get { return Get("QuestShortDescription112"); } }
        public static string QuestShortDescription113 { get { return Get("QuestShortDescription113"); } }
        public static string QuestShortDescription114 { get { return Get("QuestShortDescription114"); } }
        public static string QuestShortDescription116 { get { return Get("QuestShortDescription116"); } }
        public static string QuestShortDescription117 { get { return Get("QuestShortDescription117"); } }
        public static string QuestShortDescription118 { get { return Get("QuestShortDescription118"); } }
        public static string QuestShortDescription119 { get { return Get("QuestShortDescription119"); } }
        /// <summary>
        /// The same rule places "12" after "119" and before "120", so each two-digit key heads the
        /// run of three-digit keys that begin with it.
        /// </summary>
        public static string QuestShortDescription12 { get { return Get("QuestShortDescription12"); } }
        public static string QuestShortDescription120 { get { return Get("QuestShortDescription120"); } }
        public static string QuestShortDescription122 { get { return Get("QuestShortDescription122"); } }
        public static string QuestShortDescription123 { get { return Get("QuestShortDescription123"); } }
        public static string QuestShortDescription124 { get { return Get("QuestShortDescription124"); } }
        public static string QuestShortDescription125 { get { return Get("QuestShortDescription125"); } }
        public static string QuestShortDescription126 { get { return Get("QuestShortDescription126"); } }
        public static string QuestShortDescription127 { get { return Get("QuestShortDescription127"); } }
        public static string QuestShortDescription128 { get { return Get("QuestShortDescription128"); } }
        public static string QuestShortDescription129 { get { return Get("QuestShortDescription129"); } }
        /// <summary>
        /// "13" follows "129" and leads into the 13x keys, although 130 and 134 have no member, so
        /// the run after it starts at 131.
        /// </summary>
        public static string QuestShortDescription13 { get { return Get("QuestShortDescription13"); } }
        public static string QuestShortDescription131 { get { return Get("QuestShortDescription131"); } }
        public static string QuestShortDescription132 { get { return Get("QuestShortDescription132"); } }
        public static string QuestShortDescription133 { get { return Get("QuestShortDescription133"); } }
        public static string QuestShortDescription135 { get { return Get("QuestShortDescription135"); } }
        public static string QuestShortDescription137 { get { return Get("QuestShortDescription137"); } }
        public static string QuestShortDescription138 { get { return Get("QuestShortDescription138"); } }
        public static string QuestShortDescription139 { get { return Get("QuestShortDescription139"); } }
        public static string QuestShortDescription14 { get { return Get("QuestShortDescription14"); } }
        public static string QuestShortDescription140 { get { return Get("QuestShortDescription140"); } }
        public static string QuestShortDescription141 { get { return Get("QuestShortDescription141"); } }
        /// <summary>
        /// 142 and 143 have no member, so 144 follows 141 directly.
        /// </summary>
        public static string QuestShortDescription144 { get { return Get("QuestShortDescription144"); } }
        public static string QuestShortDescription145 { get { return Get("QuestShortDescription145"); } }
        public static string QuestShortDescription146 { get { return Get("QuestShortDescription146"); } }
        public static string QuestShortDescription147 { get { return Get("QuestShortDescription147"); } }
        public static string QuestShortDescription149 { get { return Get("QuestShortDescription149"); } }
        /// <summary>
        /// "15" sits after "149"; no member exists for 148, so 147 is followed by 149.
        /// </summary>
        public static string QuestShortDescription15 { get { return Get("QuestShortDescription15"); } }
        public static string QuestShortDescription150 { get { return Get("QuestShortDescription150"); } }
        public static string QuestShortDescription151 { get { return Get("QuestShortDescription151"); } }
        public static string QuestShortDescription152 { get { return Get("QuestShortDescription152"); } }
        public static string QuestShortDescription153 { get { return Get("QuestShortDescription153"); } }
        public static string QuestShortDescription154 { get { return Get("QuestShortDescription154"); } }
        public static string QuestShortDescription156 { get { return Get("QuestShortDescription156"); } }
        public static string QuestShortDescription157 { get { return Get("QuestShortDescription157"); } }
        public static string QuestShortDescription158 { get { return Get("QuestShortDescription158"); } }
        public static string QuestShortDescription159 { get { return Get("QuestShortDescription159"); } }
        public static string QuestShortDescription16 { get { return Get("QuestShortDescription16"); } }
        public static string QuestShortDescription160 { get { return Get("QuestShortDescription160"); } }
        public static string QuestShortDescription161 { get { return Get("QuestShortDescription161"); } }
        /// <summary>
        /// 162 and 163 are absent, so 164 comes right after 161, and 165 is absent too before 166.
        /// </summary>
        public static string QuestShortDescription164 { get { return Get("QuestShortDescription164"); } }
        public static string QuestShortDescription166 { get { return Get("QuestShortDescription166"); } }
        public static string QuestShortDescription167 { get { return Get("QuestShortDescription167"); } }
        public static string QuestShortDescription169 { get { return Get("QuestShortDescription169"); } }
        public static string QuestShortDescription17 { get { return Get("QuestShortDescription17"); } }
        public static string QuestShortDescription170 { get { return Get("QuestShortDescription170"); } }
        public static string QuestShortDescription171 { get { return Get("QuestShortDescription171"); } }
        public static string QuestShortDescription172 { get { return Get("QuestShortDescription172"); } }
        public static string QuestShortDescription173 { get { return Get("QuestShortDescription173"); } }
        public static string QuestShortDescription174 { get { return Get("QuestShortDescription174"); } }
        public static string QuestShortDescription175 { get { return Get("QuestShortDescription175"); } }
        public static string QuestShortDescription176 { get { return Get("QuestShortDescription176"); } }
        public static string QuestShortDescription177 { get { return Get("QuestShortDescription177"); } }
        public static string QuestShortDescription178 { get { return Get("QuestShortDescription178"); } }
        public static string QuestShortDescription179 { get { return Get("QuestShortDescription179"); } }
        /// <summary>
        /// "18" follows "179" and leads into 180 through 189, except 184 and 187 which have no
        /// member.
        /// </summary>
        public static string QuestShortDescription18 { get { return Get("QuestShortDescription18"); } }
        public static string QuestShortDescription180 { get { return Get("QuestShortDescription180"); } }
        public static string QuestShortDescription181 { get { return Get("QuestShortDescription181"); } }
        public static string QuestShortDescription182 { get { return Get("QuestShortDescription182"); } }
        public static string QuestShortDescription183 { get { return Get("QuestShortDescription183"); } }
        public static string QuestShortDescription185 { get { return Get("QuestShortDescription185"); } }
        public static string QuestShortDescription186 { get { return Get("QuestShortDescription186"); } }
        public static string QuestShortDescription188 { get { return Get("QuestShortDescription188"); } }
        public static string QuestShortDescription189 { get { return Get("QuestShortDescription189"); } }
        public static string QuestShortDescription19 { get { return Get("QuestShortDescription19"); } }
        public static string QuestShortDescription190 { get { return Get("QuestShortDescription190"); } }
        public static string QuestShortDescription191 { get { return Get("QuestShortDescription191"); } }
        public static string QuestShortDescription192 { get { return Get("QuestShortDescription192"); } }
        public static string QuestShortDescription193 { get { return Get("QuestShortDescription193"); } }
        public static string QuestShortDescription194 { get { return Get("QuestShortDescription194"); } }
        /// <summary>
        /// 195 and 196 have no member, so the run goes from 194 to 197.
        /// </summary>
        public static string QuestShortDescription197 { get { return Get("QuestShortDescription197"); } }
        public static string QuestShortDescription198 { get { return Get("QuestShortDescription198"); } }
        public static string QuestShortDescription199 { get { return Get("QuestShortDescription199"); } }
        /// <summary>
        /// The single digit "2" follows "199": the first characters '1' and '2' decide, and it
        /// comes before "20" because it is a prefix of it.
        /// </summary>
        public static string QuestShortDescription2 { get { return Get("QuestShortDescription2"); } }
        public static string QuestShortDescription20 { get { return Get("QuestShortDescription20"); } }
        public static string QuestShortDescription200 { get { return Get("QuestShortDescription200"); } }
        public static string QuestShortDescription201 { get { return Get("QuestShortDescription201"); } }
        public static string QuestShortDescription202 { get { return Get("QuestShortDescription202"); } }
        public static string QuestShortDescription203 { get { return Get("QuestShortDescription203"); } }
        public static string QuestShortDescription204 { get { return Get("QuestShortDescription204"); } }
        public static string QuestShortDescription206 { get { return Get("QuestShortDescription206"); } }
        public static string QuestShortDescription207 { get { return Get("QuestShortDescription207"); } }
        /// <summary>
        /// 208 is absent, so 207 is followed by 209, then the two-digit key 21 precedes the 21x
        /// run.
        /// </summary>
        public static string QuestShortDescription209 { get { return Get("QuestShortDescription209"); } }
        public static string QuestShortDescription21 { get { return Get("QuestShortDescription21"); } }
        public static string QuestShortDescription210 { get { return Get("QuestShortDescription210"); } }
        public static string QuestShortDescription211 { get { return Get("QuestShortDescription211"); } }
        public static string QuestShortDescription212 { get { return Get("QuestShortDescription212"); } }
        public static string QuestShortDescription213 { get { return Get("QuestShortDescription213"); } }
        public static string QuestShortDescription214 { get { return Get("QuestShortDescription214"); } }
        public static string QuestShortDescription215 { get { return Get("QuestShortDescription215"); } }
        public static string QuestShortDescription22 { get { return Get("QuestShortDescription22"); } }
        /// <summary>
        /// After 22 the next entry is 221; 216 through 220 have no members, so the 21x run ends at
        /// 215.
        /// </summary>
        public static string QuestShortDescription221 { get { return Get("QuestShortDescription221"); } }
        public static string QuestShortDescription222 { get { return Get("QuestShortDescription222"); } }
        public static string QuestShortDescription223 { get { return Get("QuestShortDescription223"); } }
        public static string QuestShortDescription224 { get { return Get("QuestShortDescription224"); } }
        public static string QuestShortDescription225 { get { return Get("QuestShortDescription225"); } }
        public static string QuestShortDescription226 { get { return Get("QuestShortDescription226"); } }
        public static string QuestShortDescription227 { get { return Get("QuestShortDescription227"); } }
        public static string QuestShortDescription228 { get { return Get("QuestShortDescription228"); } }
        public static string QuestShortDescription23 { get { return Get("QuestShortDescription23"); } }
        /// <summary>
        /// 229 and 230 are absent, so 231 follows the two-digit key 23, which itself comes after
        /// 228.
        /// </summary>
        public static string QuestShortDescription231 { get { return Get("QuestShortDescription231"); } }
        public static string QuestShortDescription232 { get { return Get("QuestShortDescription232"); } }
        public static string QuestShortDescription233 { get { return Get("QuestShortDescription233"); } }
        public static string QuestShortDescription234 { get { return Get("QuestShortDescription234"); } }
        public static string QuestShortDescription235 { get { return Get("QuestShortDescription235"); } }
        public static string QuestShortDescription236 { get { return Get("QuestShortDescription236"); } }
        public static string QuestShortDescription237 { get { return Get("QuestShortDescription237"); } }
        public static string QuestShortDescription238 { get { return Get("QuestShortDescription238"); } }
        public static string QuestShortDescription239 { get { return Get("QuestShortDescription239"); } }
        public static string QuestShortDescription24 { get { return Get("QuestShortDescription24"); } }
        public static string QuestShortDescription240 { get { return Get("QuestShortDescription240"); } }
        public static string QuestShortDescription241 { get { return Get("QuestShortDescription241"); } }
        public static string QuestShortDescription242 { get { return Get("QuestShortDescription242"); } }
        public static string QuestShortDescription243 { get { return Get("QuestShortDescription243"); } }
        public static string QuestShortDescription244 { get { return Get("QuestShortDescription244"); } }
        public static string QuestShortDescription245 { get { return Get("QuestShortDescription245"); } }
        public static string QuestShortDescription246 { get { return Get("QuestShortDescription246"); } }
        public static string QuestShortDescription247 { get { return Get("QuestShortDescription247"); } }
        public static string QuestShortDescription248 { get { return Get("QuestShortDescription248"); } }
        public static string QuestShortDescription249 { get { return Get("QuestShortDescription249"); } }
        /// <summary>
        /// From 240 through 310 every number has a member with no gap, so the short list is densest
        /// in this range.
        /// </summary>
        public static string QuestShortDescription250 { get { return Get("QuestShortDescription250"); } }
        public static string QuestShortDescription251 { get { return Get("QuestShortDescription251"); } }
        public static string QuestShortDescription252 { get { return Get("QuestShortDescription252"); } }
        public static string QuestShortDescription253 { get { return Get("QuestShortDescription253"); } }
        public static string QuestShortDescription254 { get { return Get("QuestShortDescription254"); } }
        public static string QuestShortDescription255 { get { return Get("QuestShortDescription255"); } }
        public static string QuestShortDescription256 { get { return Get("QuestShortDescription256"); } }
        public static string QuestShortDescription257 { get { return Get("QuestShortDescription257"); } }
        public static string QuestShortDescription258 { get { return Get("QuestShortDescription258"); } }
        public static string QuestShortDescription259 { get { return Get("QuestShortDescription259"); } }
        /// <summary>
        /// 25 has no member, so the two-digit entry placed here is 26, after 259; a key for 25
        /// would go between 249 and 250.
        /// </summary>
        public static string QuestShortDescription26 { get { return Get("QuestShortDescription26"); } }
        public static string QuestShortDescription260 { get { return Get("QuestShortDescription260"); } }
        public static string QuestShortDescription261 { get { return Get("QuestShortDescription261"); } }
        public static string QuestShortDescription262 { get { return Get("QuestShortDescription262"); } }
        public static string QuestShortDescription263 { get { return Get("QuestShortDescription263"); } }
        public static string QuestShortDescription264 { get { return Get("QuestShortDescription264"); } }
        public static string QuestShortDescription265 { get { return Get("QuestShortDescription265"); } }
        public static string QuestShortDescription266 { get { return Get("QuestShortDescription266"); } }
        public static string QuestShortDescription267 { get { return Get("QuestShortDescription267"); } }
        public static string QuestShortDescription268 { get { return Get("QuestShortDescription268"); } }
        public static string QuestShortDescription269 { get { return Get("QuestShortDescription269"); } }
        public static string QuestShortDescription270 { get { return Get("QuestShortDescription270"); } }
        public static string QuestShortDescription271 { get { return Get("QuestShortDescription271"); } }
        public static string QuestShortDescription272 { get { return Get("QuestShortDescription272"); } }
        public static string QuestShortDescription273 { get { return Get("QuestShortDescription273"); } }
        public static string QuestShortDescription274 { get { return Get("QuestShortDescription274"); } }
        public static string QuestShortDescription275 { get { return Get("QuestShortDescription275"); } }
        public static string QuestShortDescription276 { get { return Get("QuestShortDescription276"); } }
        public static string QuestShortDescription277 { get { return Get("QuestShortDescription277"); } }
        public static string QuestShortDescription278 { get { return Get("QuestShortDescription278"); } }
        public static string QuestShortDescription279 { get { return Get("QuestShortDescription279"); } }
        public static string QuestShortDescription280 { get { return Get("QuestShortDescription280"); } }
        public static string QuestShortDescription281 { get { return Get("QuestShortDescription281"); } }
        public static string QuestShortDescription282 { get { return Get("QuestShortDescription282"); } }
        public static string QuestShortDescription283 { get { return Get("QuestShortDescription283"); } }
        public static string QuestShortDescription284 { get { return Get("QuestShortDescription284"); } }
        public static string QuestShortDescription285 { get { return Get("QuestShortDescription285"); } }
        public static string QuestShortDescription286 { get { return Get("QuestShortDescription286"); } }
        public static string QuestShortDescription287 { get { return Get("QuestShortDescription287"); } }
        public static string QuestShortDescription288 { get { return Get("QuestShortDescription288"); } }
        public static string QuestShortDescription289 { get { return Get("QuestShortDescription289"); } }
        /// <summary>
        /// "29" is placed after "289" and before "290"; 27 and 28 have no two-digit members, so 270
        /// through 289 run without one.
        /// </summary>
        public static string QuestShortDescription29 { get { return Get("QuestShortDescription29"); } }
        public static string QuestShortDescription290 { get { return Get("QuestShortDescription290"); } }
        public static string QuestShortDescription291 { get { return Get("QuestShortDescription291"); } }
        public static string QuestShortDescription292 { get { return Get("QuestShortDescription292"); } }
        public static string QuestShortDescription293 { get { return Get("QuestShortDescription293"); } }
        public static string QuestShortDescription294 { get { return Get("QuestShortDescription294"); } }
        public static string QuestShortDescription295 { get { return Get("QuestShortDescription295"); } }
        public static string QuestShortDescription296 { get { return Get("QuestShortDescription296"); } }
        public static string QuestShortDescription297 { get { return Get("QuestShortDescription297"); } }
        public static string QuestShortDescription298 { get { return Get("QuestShortDescription298"); } }
        public static string QuestShortDescription299 { get { return Get("QuestShortDescription299"); } }
        /// <summary>
        /// The single digit "3" follows "299" and precedes "30", by the same first-character and
        /// prefix rules as "2".
        /// </summary>
        public static string QuestShortDescription3 { get { return Get("QuestShortDescription3"); } }
        public static string QuestShortDescription30 { get { return Get("QuestShortDescription30"); } }
        public static string QuestShortDescription300 { get { return Get("QuestShortDescription300"); } }
        public static string QuestShortDescription301 { get { return Get("QuestShortDescription301"); } }
        public static string QuestShortDescription302 { get { return Get("QuestShortDescription302"); } }
        public static string QuestShortDescription303 { get { return Get("QuestShortDescription303"); } }
        public static string QuestShortDescription304 { get { return Get("QuestShortDescription304"); } }
        public static string QuestShortDescription305 { get { return Get("QuestShortDescription305"); } }
        public static string QuestShortDescription306 { get { return Get("QuestShortDescription306"); } }
        public static string QuestShortDescription307 { get { return Get("QuestShortDescription307"); } }
        public static string QuestShortDescription308 { get { return Get("QuestShortDescription308"); } }
        public static string QuestShortDescription309 { get { return Get("QuestShortDescription309"); } }
        public static string QuestShortDescription31 { get { return Get("QuestShortDescription31"); } }
        public static string QuestShortDescription310 { get { return Get("QuestShortDescription310"); } }
        /// <summary>
        /// After 32 the list jumps to 327; no member exists for 311 through 326.
        /// </summary>
        public static string QuestShortDescription32 { get { return Get("QuestShortDescription32"); } }
        public static string QuestShortDescription327 { get { return Get("QuestShortDescription327"); } }
        public static string QuestShortDescription328 { get { return Get("QuestShortDescription328"); } }
        public static string QuestShortDescription329 { get { return Get("QuestShortDescription329"); } }
        public static string QuestShortDescription33 { get { return Get("QuestShortDescription33"); } }
        public static string QuestShortDescription34 { get { return Get("QuestShortDescription34"); } }
        public static string QuestShortDescription35 { get { return Get("QuestShortDescription35"); } }
        public static string QuestShortDescription36 { get { return Get("QuestShortDescription36"); } }
        /// <summary>
        /// "365" follows "36" as its prefix; 330 through 364 and 367 have no member.
        /// </summary>
        public static string QuestShortDescription365 { get { return Get("QuestShortDescription365"); } }
        public static string QuestShortDescription366 { get { return Get("QuestShortDescription366"); } }
        public static string QuestShortDescription368 { get { return Get("QuestShortDescription368"); } }
        public static string QuestShortDescription369 { get { return Get("QuestShortDescription369"); } }
        public static string QuestShortDescription37 { get { return Get("QuestShortDescription37"); } }
        /// <summary>
        /// 370 is absent, so 371 follows the two-digit key 37.
        /// </summary>
        public static string QuestShortDescription371 { get { return Get("QuestShortDescription371"); } }
        public static string QuestShortDescription372 { get { return Get("QuestShortDescription372"); } }
        public static string QuestShortDescription374 { get { return Get("QuestShortDescription374"); } }
        public static string QuestShortDescription375 { get { return Get("QuestShortDescription375"); } }
        public static string QuestShortDescription38 { get { return Get("QuestShortDescription38"); } }
        /// <summary>
        /// 376 through 380 have no member, so 381 follows 38.
        /// </summary>
        public static string QuestShortDescription381 { get { return Get("QuestShortDescription381"); } }
        public static string QuestShortDescription382 { get { return Get("QuestShortDescription382"); } }
        public static string QuestShortDescription383 { get { return Get("QuestShortDescription383"); } }
        public static string QuestShortDescription384 { get { return Get("QuestShortDescription384"); } }
        public static string QuestShortDescription385 { get { return Get("QuestShortDescription385"); } }
        public static string QuestShortDescription386 { get { return Get("QuestShortDescription386"); } }
        public static string QuestShortDescription387 { get { return Get("QuestShortDescription387"); } }
        public static string QuestShortDescription388 { get { return Get("QuestShortDescription388"); } }
        public static string QuestShortDescription389 { get { return Get("QuestShortDescription389"); } }
        /// <summary>
        /// "39" sits after "389" and leads a continuous run from 390 to 399.
        /// </summary>
        public static string QuestShortDescription39 { get { return Get("QuestShortDescription39"); } }
        public static string QuestShortDescription390 { get { return Get("QuestShortDescription390"); } }
        public static string QuestShortDescription391 { get { return Get("QuestShortDescription391"); } }
        public static string QuestShortDescription392 { get { return Get("QuestShortDescription392"); } }
        public static string QuestShortDescription393 { get { return Get("QuestShortDescription393"); } }
        public static string QuestShortDescription394 { get { return Get("QuestShortDescription394"); } }
        public static string QuestShortDescription395 { get { return Get("QuestShortDescription395"); } }
        public static string QuestShortDescription396 { get { return Get("QuestShortDescription396"); } }
        public static string QuestShortDescription397 { get { return Get("QuestShortDescription397"); } }
        public static string QuestShortDescription398 { get { return Get("QuestShortDescription398"); } }
        public static string QuestShortDescription399 { get { return Get("QuestShortDescription399"); } }
        /// <summary>
        /// The single digit "4" follows "399", and 40 has no member, so the next entry is 400.
        /// </summary>
        public static string QuestShortDescription4 { get { return Get("QuestShortDescription4"); } }
        public static string QuestShortDescription400 { get { return Get("QuestShortDescription400"); } }
        public static string QuestShortDescription401 { get { return Get("QuestShortDescription401"); } }
        public static string QuestShortDescription402 { get { return Get("QuestShortDescription402"); } }
        public static string QuestShortDescription403 { get { return Get("QuestShortDescription403"); } }
        public static string QuestShortDescription404 { get { return Get("QuestShortDescription404"); } }
        public static string QuestShortDescription405 { get { return Get("QuestShortDescription405"); } }
        public static string QuestShortDescription406 { get { return Get("QuestShortDescription406"); } }
        public static string QuestShortDescription407 { get { return Get("QuestShortDescription407"); } }
        public static string QuestShortDescription408 { get { return Get("QuestShortDescription408"); } }
        public static string QuestShortDescription409 { get { return Get("QuestShortDescription409"); } }
        /// <summary>
        /// "41" follows "409", then 410 through 419 run without a gap.
        /// </summary>
        public static string QuestShortDescription41 { get { return Get("QuestShortDescription41"); } }
        public static string QuestShortDescription410 { get { return Get("QuestShortDescription410"); } }
        public static string QuestShortDescription411 { get { return Get("QuestShortDescription411"); } }
        public static string QuestShortDescription412 { get { return Get("QuestShortDescription412"); } }
        public static string QuestShortDescription413 { get { return Get("QuestShortDescription413"); } }
        public static string QuestShortDescription414 { get { return Get("QuestShortDescription414"); } }
        public static string QuestShortDescription415 { get { return Get("QuestShortDescription415"); } }
        public static string QuestShortDescription416 { get { return Get("QuestShortDescription416"); } }
        public static string QuestShortDescription417 { get { return Get("QuestShortDescription417"); } }
        public static string QuestShortDescription418 { get { return Get("QuestShortDescription418"); } }
        public static string QuestShortDescription419 { get { return Get("QuestShortDescription419"); } }
        public static string QuestShortDescription42 { get { return Get("QuestShortDescription42"); } }
        public static string QuestShortDescription420 { get { return Get("QuestShortDescription420"); } }
        public static string QuestShortDescription421 { get { return Get("QuestShortDescription421"); } }
        public static string QuestShortDescription422 { get { return Get("QuestShortDescription422"); } }
        public static string QuestShortDescription423 { get { return Get("QuestShortDescription423"); } }
        public static string QuestShortDescription424 { get { return Get("QuestShortDescription424"); } }
        /// <summary>
        /// "43" follows "424", and 425 through 434 have no member, so 435 comes next.
        /// </summary>
        public static string QuestShortDescription43 { get { return Get("QuestShortDescription43"); } }
        public static string QuestShortDescription435 { get { return Get("QuestShortDescription435"); } }
        public static string QuestShortDescription436 { get { return Get("QuestShortDescription436"); } }
        public static string QuestShortDescription437 { get { return Get("QuestShortDescription437"); } }
        public static string QuestShortDescription438 { get { return Get("QuestShortDescription438"); } }
        public static string QuestShortDescription439 { get { return Get("QuestShortDescription439"); } }
        /// <summary>
        /// 44 has no member; a key for it would sort after "439" and before "440", since the second
        /// characters '3' and '4' put it after 439, and it is a prefix of 440.
        /// </summary>
        public static string QuestShortDescription440 { get { return Get("QuestShortDescription440"); } }
        public static string QuestShortDescription441 { get { return Get("QuestShortDescription441"); } }
        public static string QuestShortDescription442 { get { return Get("QuestShortDescription442"); } }
        public static string QuestShortDescription443 { get { return Get("QuestShortDescription443"); } }
        public static string QuestShortDescription444 { get { return Get("QuestShortDescription444"); } }
        public static string QuestShortDescription445 { get { return Get("QuestShortDescription445"); } }
        public static string QuestShortDescription446 { get { return Get("QuestShortDescription446"); } }
        public static string QuestShortDescription447 { get { return Get("QuestShortDescription447"); } }
        public static string QuestShortDescription448 { get { return Get("QuestShortDescription448"); } }
        public static string QuestShortDescription449 { get { return Get("QuestShortDescription449"); } }
        /// <summary>
        /// "45" follows "449" and leads 450 through 458, which run without a gap.
        /// </summary>
        public static string QuestShortDescription45 { get { return Get("QuestShortDescription45"); } }
        public static string QuestShortDescription450 { get { return Get("QuestShortDescription450"); } }
        public static string QuestShortDescription451 { get { return Get("QuestShortDescription451"); } }
        public static string QuestShortDescription452 { get { return Get("QuestShortDescription452"); } }
        public static string QuestShortDescription453 { get { return Get("QuestShortDescription453"); } }
        public static string QuestShortDescription454 { get { return Get("QuestShortDescription454"); } }
        public static string QuestShortDescription455 { get { return Get("QuestShortDescription455"); } }
        public static string QuestShortDescription456 { get { return Get("QuestShortDescription456"); } }
        public static string QuestShortDescription457 { get { return Get("QuestShortDescription457"); } }
        /// <summary>
        /// This is the last entry of the class part; a new key for 459 would go after it, while 46
        /// would also follow 458 because "458" sorts before "46".
        /// </summary>
        public static string QuestShortDescription458 { get { return Get("QuestShortDescription458"); } }
    }
}
