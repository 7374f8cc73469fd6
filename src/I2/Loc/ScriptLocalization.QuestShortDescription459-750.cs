/*
 * Exposes the translated short description of each quest as a static read-only string property,
 * one per quest number, so callers write ScriptLocalization.QuestShortDescription500 instead of a
 * literal key. Every getter passes a string equal to its own property name to Get and returns
 * Get's result with no change. The class holds no fields and caches nothing, so each read runs the
 * lookup again and the current language is honoured. No call order is needed among these members.
 * The properties are listed in string order, not numeric order, which is why single and double
 * digit numbers sit among the three digit ones.
 */
using UnityEngine;

namespace I2.Loc
{
    ///<summary>
    ///A class used to get localization for scripts
    ///</summary>
    public static partial class ScriptLocalization
    {
        /// <summary>
        /// The getter pattern for every member: the property has only a get accessor, so assigning
        /// to it fails at compile time. Its body calls Get, a static member of this same class,
        /// because an unqualified call inside a static class can only bind to a static member of
        /// that class. The literal passed in matches the property name character for character. The
        /// compiler never checks that match, so a typo in the literal compiles and quietly looks up
        /// a different key.
        /// </summary>
        public static string QuestShortDescription459 { get { return Get("QuestShortDescription459");}}
        /// <summary>
        /// Quest 46 comes between 459 and 460 because the names are compared character by
        /// character. After the shared prefix "QuestShortDescription", "459" and "46" agree on '4',
        /// then '5' sorts before '6', so 459 comes first. Against "460", "46" is a prefix and the
        /// shorter string comes first. Order only helps readers; lookup is by name, so moving a
        /// line changes nothing at runtime.
        /// </summary>
        public static string QuestShortDescription46 { get { return Get("QuestShortDescription46");}}
        /// <summary>
        /// Starts the 460 to 469 run, which follows 46 in string order. Each of these keys is a
        /// separate entry; "QuestShortDescription46" and "QuestShortDescription460" share a prefix
        /// but are never confused, because the whole literal is the key.
        /// </summary>
        public static string QuestShortDescription460 { get { return Get("QuestShortDescription460");}}
        public static string QuestShortDescription461 { get { return Get("QuestShortDescription461");}}
        public static string QuestShortDescription462 { get { return Get("QuestShortDescription462");}}
        public static string QuestShortDescription463 { get { return Get("QuestShortDescription463");}}
        public static string QuestShortDescription464 { get { return Get("QuestShortDescription464");}}
        /// <summary>
        /// Returns Get's value unchanged, null or empty included, since the getter adds no check of
        /// its own. Any caller that puts this into a UI label must handle those values itself.
        /// </summary>
        public static string QuestShortDescription465 { get { return Get("QuestShortDescription465");}}
        public static string QuestShortDescription466 { get { return Get("QuestShortDescription466");}}
        public static string QuestShortDescription467 { get { return Get("QuestShortDescription467");}}
        public static string QuestShortDescription468 { get { return Get("QuestShortDescription468");}}
        public static string QuestShortDescription469 { get { return Get("QuestShortDescription469");}}
        /// <summary>
        /// Quest 47 follows 469 and precedes 470. The tie-break is the same one traced for 46: '7'
        /// is greater than '6', and against "470" the shorter string "47" sorts first.
        /// </summary>
        public static string QuestShortDescription47 { get { return Get("QuestShortDescription47");}}
        public static string QuestShortDescription470 { get { return Get("QuestShortDescription470");}}
        public static string QuestShortDescription471 { get { return Get("QuestShortDescription471");}}
        public static string QuestShortDescription472 { get { return Get("QuestShortDescription472");}}
        public static string QuestShortDescription473 { get { return Get("QuestShortDescription473");}}
        public static string QuestShortDescription474 { get { return Get("QuestShortDescription474");}}
        /// <summary>
        /// A caller that stores the returned string keeps the old text after the language changes,
        /// because .NET strings are immutable and this getter keeps no link to the stored copy. To
        /// show the new language, read the property again.
        /// </summary>
        public static string QuestShortDescription475 { get { return Get("QuestShortDescription475");}}
        public static string QuestShortDescription476 { get { return Get("QuestShortDescription476");}}
        public static string QuestShortDescription477 { get { return Get("QuestShortDescription477");}}
        public static string QuestShortDescription478 { get { return Get("QuestShortDescription478");}}
        public static string QuestShortDescription479 { get { return Get("QuestShortDescription479");}}
        /// <summary>
        /// Quest 48 sits between 479 and 480, following the same string-order rule as 46 and 47.
        /// </summary>
        public static string QuestShortDescription48 { get { return Get("QuestShortDescription48");}}
        public static string QuestShortDescription480 { get { return Get("QuestShortDescription480");}}
        public static string QuestShortDescription481 { get { return Get("QuestShortDescription481");}}
        public static string QuestShortDescription482 { get { return Get("QuestShortDescription482");}}
        public static string QuestShortDescription483 { get { return Get("QuestShortDescription483");}}
        public static string QuestShortDescription484 { get { return Get("QuestShortDescription484");}}
        /// <summary>
        /// Each access makes a new call to Get with a constant literal. No per-quest state lives in
        /// this class, so concurrent reads of different properties share nothing here.
        /// </summary>
        public static string QuestShortDescription485 { get { return Get("QuestShortDescription485");}}
        public static string QuestShortDescription486 { get { return Get("QuestShortDescription486");}}
        public static string QuestShortDescription487 { get { return Get("QuestShortDescription487");}}
        public static string QuestShortDescription488 { get { return Get("QuestShortDescription488");}}
        public static string QuestShortDescription489 { get { return Get("QuestShortDescription489");}}
        /// <summary>
        /// Quest 49 sits between 489 and 490. The 490 to 499 run that follows ends the block of
        /// keys that begin with "4".
        /// </summary>
        public static string QuestShortDescription49 { get { return Get("QuestShortDescription49");}}
        public static string QuestShortDescription490 { get { return Get("QuestShortDescription490");}}
        public static string QuestShortDescription491 { get { return Get("QuestShortDescription491");}}
        public static string QuestShortDescription492 { get { return Get("QuestShortDescription492");}}
        public static string QuestShortDescription493 { get { return Get("QuestShortDescription493");}}
        public static string QuestShortDescription494 { get { return Get("QuestShortDescription494");}}
        public static string QuestShortDescription495 { get { return Get("QuestShortDescription495");}}
        /// <summary>
        /// When adding a quest, keep the new line's literal identical to its property name. A
        /// mismatch compiles cleanly, and readers of QuestShortDescriptionN then get the text
        /// stored under some other key.
        /// </summary>
        public static string QuestShortDescription496 { get { return Get("QuestShortDescription496");}}
        public static string QuestShortDescription497 { get { return Get("QuestShortDescription497");}}
        public static string QuestShortDescription498 { get { return Get("QuestShortDescription498");}}
        public static string QuestShortDescription499 { get { return Get("QuestShortDescription499");}}
        /// <summary>
        /// Quest 5 falls between 499 and 50. After the prefix, "5" is greater than "499" because
        /// '5' is greater than '4'. It is less than "50" because it is a prefix of it. Single-digit
        /// quests therefore sit at the border between hundreds blocks instead of at the top of the
        /// list.
        /// </summary>
        public static string QuestShortDescription5 { get { return Get("QuestShortDescription5");}}
        /// <summary>
        /// Quest 50 opens the block of keys that begin with "5". It is followed directly by 500 to
        /// 509 and only then by 51. "QuestShortDescription50" and "QuestShortDescription500" are
        /// distinct keys that differ by one trailing character.
        /// </summary>
        public static string QuestShortDescription50 { get { return Get("QuestShortDescription50");}}
        /// <summary>
        /// Quest 500 is a separate property and key from quest 50. The number exists only inside
        /// the identifier and the literal, and nothing here parses it, so there is no arithmetic
        /// link between neighbouring quests.
        /// </summary>
        public static string QuestShortDescription500 { get { return Get("QuestShortDescription500");}}
        public static string QuestShortDescription501 { get { return Get("QuestShortDescription501");}}
        public static string QuestShortDescription502 { get { return Get("QuestShortDescription502");}}
        public static string QuestShortDescription503 { get { return Get("QuestShortDescription503");}}
        public static string QuestShortDescription504 { get { return Get("QuestShortDescription504");}}
        public static string QuestShortDescription505 { get { return Get("QuestShortDescription505");}}
        public static string QuestShortDescription506 { get { return Get("QuestShortDescription506");}}
        public static string QuestShortDescription507 { get { return Get("QuestShortDescription507");}}
        public static string QuestShortDescription508 { get { return Get("QuestShortDescription508");}}
        public static string QuestShortDescription509 { get { return Get("QuestShortDescription509");}}
        /// <summary>
        /// Quest 51 comes after 509 and before 510, the same placement seen for 47 and 48: a
        /// two-digit key sorts just before the three-digit keys that start with it.
        /// </summary>
        public static string QuestShortDescription51 { get { return Get("QuestShortDescription51");}}
        public static string QuestShortDescription510 { get { return Get("QuestShortDescription510");}}
        public static string QuestShortDescription511 { get { return Get("QuestShortDescription511");}}
        public static string QuestShortDescription512 { get { return Get("QuestShortDescription512");}}
        public static string QuestShortDescription513 { get { return Get("QuestShortDescription513");}}
        public static string QuestShortDescription514 { get { return Get("QuestShortDescription514");}}
        public static string QuestShortDescription515 { get { return Get("QuestShortDescription515");}}
        public static string QuestShortDescription516 { get { return Get("QuestShortDescription516");}}
        public static string QuestShortDescription517 { get { return Get("QuestShortDescription517");}}
        public static string QuestShortDescription518 { get { return Get("QuestShortDescription518");}}
        public static string QuestShortDescription519 { get { return Get("QuestShortDescription519");}}
        /// <summary>
        /// Quest 52 sits between 519 and 520 in string order.
        /// </summary>
        public static string QuestShortDescription52 { get { return Get("QuestShortDescription52");}}
        public static string QuestShortDescription520 { get { return Get("QuestShortDescription520");}}
        public static string QuestShortDescription521 { get { return Get("QuestShortDescription521");}}
        public static string QuestShortDescription522 { get { return Get("QuestShortDescription522");}}
        public static string QuestShortDescription523 { get { return Get("QuestShortDescription523");}}
        public static string QuestShortDescription524 { get { return Get("QuestShortDescription524");}}
        public static string QuestShortDescription525 { get { return Get("QuestShortDescription525");}}
        public static string QuestShortDescription526 { get { return Get("QuestShortDescription526");}}
        public static string QuestShortDescription527 { get { return Get("QuestShortDescription527");}}
        public static string QuestShortDescription528 { get { return Get("QuestShortDescription528");}}
        public static string QuestShortDescription529 { get { return Get("QuestShortDescription529");}}
        /// <summary>
        /// Quest 53 sits between 529 and 530.
        /// </summary>
        public static string QuestShortDescription53 { get { return Get("QuestShortDescription53");}}
        public static string QuestShortDescription530 { get { return Get("QuestShortDescription530");}}
        public static string QuestShortDescription531 { get { return Get("QuestShortDescription531");}}
        public static string QuestShortDescription532 { get { return Get("QuestShortDescription532");}}
        public static string QuestShortDescription533 { get { return Get("QuestShortDescription533");}}
        public static string QuestShortDescription534 { get { return Get("QuestShortDescription534");}}
        /// <summary>
        /// Because these are properties rather than fields, the value is computed again on every
        /// access. Data binding or reflection that reads the property each frame also calls Get
        /// each frame.
        /// </summary>
        public static string QuestShortDescription535 { get { return Get("QuestShortDescription535");}}
        public static string QuestShortDescription536 { get { return Get("QuestShortDescription536");}}
        public static string QuestShortDescription537 { get { return Get("QuestShortDescription537");}}
        public static string QuestShortDescription538 { get { return Get("QuestShortDescription538");}}
        public static string QuestShortDescription539 { get { return Get("QuestShortDescription539");}}
        /// <summary>
        /// Quest 54 sits between 539 and 540.
        /// </summary>
        public static string QuestShortDescription54 { get { return Get("QuestShortDescription54");}}
        public static string QuestShortDescription540 { get { return Get("QuestShortDescription540");}}
        public static string QuestShortDescription541 { get { return Get("QuestShortDescription541");}}
        public static string QuestShortDescription542 { get { return Get("QuestShortDescription542");}}
        public static string QuestShortDescription543 { get { return Get("QuestShortDescription543");}}
        public static string QuestShortDescription544 { get { return Get("QuestShortDescription544");}}
        public static string QuestShortDescription545 { get { return Get("QuestShortDescription545");}}
        public static string QuestShortDescription546 { get { return Get("QuestShortDescription546");}}
        public static string QuestShortDescription547 { get { return Get("QuestShortDescription547");}}
        public static string QuestShortDescription548 { get { return Get("QuestShortDescription548");}}
        public static string QuestShortDescription549 { get { return Get("QuestShortDescription549");}}
        /// <summary>
        /// Quest 55 sits between 549 and 550.
        /// </summary>
        public static string QuestShortDescription55 { get { return Get("QuestShortDescription55");}}
        public static string QuestShortDescription550 { get { return Get("QuestShortDescription550");}}
        public static string QuestShortDescription551 { get { return Get("QuestShortDescription551");}}
        public static string QuestShortDescription552 { get { return Get("QuestShortDescription552");}}
        public static string QuestShortDescription553 { get { return Get("QuestShortDescription553");}}
        public static string QuestShortDescription554 { get { return Get("QuestShortDescription554");}}
        public static string QuestShortDescription555 { get { return Get("QuestShortDescription555");}}
        public static string QuestShortDescription556 { get { return Get("QuestShortDescription556");}}
        public static string QuestShortDescription557 { get { return Get("QuestShortDescription557");}}
        public static string QuestShortDescription558 { get { return Get("QuestShortDescription558");}}
        public static string QuestShortDescription559 { get { return Get("QuestShortDescription559");}}
        /// <summary>
        /// Quest 56 sits between 559 and 560.
        /// </summary>
        public static string QuestShortDescription56 { get { return Get("QuestShortDescription56");}}
        public static string QuestShortDescription560 { get { return Get("QuestShortDescription560");}}
        public static string QuestShortDescription561 { get { return Get("QuestShortDescription561");}}
        public static string QuestShortDescription562 { get { return Get("QuestShortDescription562");}}
        public static string QuestShortDescription563 { get { return Get("QuestShortDescription563");}}
        public static string QuestShortDescription564 { get { return Get("QuestShortDescription564");}}
        public static string QuestShortDescription565 { get { return Get("QuestShortDescription565");}}
        public static string QuestShortDescription566 { get { return Get("QuestShortDescription566");}}
        public static string QuestShortDescription567 { get { return Get("QuestShortDescription567");}}
        public static string QuestShortDescription568 { get { return Get("QuestShortDescription568");}}
        public static string QuestShortDescription569 { get { return Get("QuestShortDescription569");}}
        /// <summary>
        /// Quest 57 sits between 569 and 570.
        /// </summary>
        public static string QuestShortDescription57 { get { return Get("QuestShortDescription57");}}
        public static string QuestShortDescription570 { get { return Get("QuestShortDescription570");}}
        public static string QuestShortDescription571 { get { return Get("QuestShortDescription571");}}
        public static string QuestShortDescription572 { get { return Get("QuestShortDescription572");}}
        public static string QuestShortDescription573 { get { return Get("QuestShortDescription573");}}
        public static string QuestShortDescription574 { get { return Get("QuestShortDescription574");}}
        public static string QuestShortDescription575 { get { return Get("QuestShortDescription575");}}
        public static string QuestShortDescription576 { get { return Get("QuestShortDescription576");}}
        public static string QuestShortDescription577 { get { return Get("QuestShortDescription577");}}
        public static string QuestShortDescription578 { get { return Get("QuestShortDescription578");}}
        public static string QuestShortDescription579 { get { return Get("QuestShortDescription579");}}
        /// <summary>
        /// Quest 58 sits between 579 and 580, and is followed by the 580 to 599 run that ends the
        /// keys starting with "5".
        /// </summary>
        public static string QuestShortDescription58 { get { return Get("QuestShortDescription58");}}
        public static string QuestShortDescription580 { get { return Get("QuestShortDescription580");}}
        public static string QuestShortDescription581 { get { return Get("QuestShortDescription581");}}
        public static string QuestShortDescription582 { get { return Get("QuestShortDescription582");}}
        public static string QuestShortDescription583 { get { return Get("QuestShortDescription583");}}
        public static string QuestShortDescription584 { get { return Get("QuestShortDescription584");}}
        public static string QuestShortDescription585 { get { return Get("QuestShortDescription585");}}
        public static string QuestShortDescription586 { get { return Get("QuestShortDescription586");}}
        public static string QuestShortDescription587 { get { return Get("QuestShortDescription587");}}
        public static string QuestShortDescription588 { get { return Get("QuestShortDescription588");}}
        /// <summary>
        /// Renaming a property here breaks its callers at compile time. Changing only the literal
        /// breaks nothing at compile time but changes which stored entry is returned. Edit both
        /// together.
        /// </summary>
        public static string QuestShortDescription589 { get { return Get("QuestShortDescription589");}}
        public static string QuestShortDescription590 { get { return Get("QuestShortDescription590");}}
        public static string QuestShortDescription591 { get { return Get("QuestShortDescription591");}}
        public static string QuestShortDescription592 { get { return Get("QuestShortDescription592");}}
        public static string QuestShortDescription593 { get { return Get("QuestShortDescription593");}}
        public static string QuestShortDescription594 { get { return Get("QuestShortDescription594");}}
        public static string QuestShortDescription595 { get { return Get("QuestShortDescription595");}}
        public static string QuestShortDescription596 { get { return Get("QuestShortDescription596");}}
        public static string QuestShortDescription597 { get { return Get("QuestShortDescription597");}}
        public static string QuestShortDescription598 { get { return Get("QuestShortDescription598");}}
        /// <summary>
        /// Quest 599 is the last key beginning with "5". The next line, quest 6, sorts after it
        /// because '6' is greater than '5' at the first digit.
        /// </summary>
        public static string QuestShortDescription599 { get { return Get("QuestShortDescription599");}}
        /// <summary>
        /// Quest 6 precedes 60 because "6" is a prefix of "60". This mirrors the placement of quest
        /// 5 between 499 and 50.
        /// </summary>
        public static string QuestShortDescription6 { get { return Get("QuestShortDescription6");}}
        /// <summary>
        /// Quest 60 opens the block of keys starting with "60"; 600 to 609 follow before 61.
        /// </summary>
        public static string QuestShortDescription60 { get { return Get("QuestShortDescription60");}}
        public static string QuestShortDescription600 { get { return Get("QuestShortDescription600");}}
        public static string QuestShortDescription601 { get { return Get("QuestShortDescription601");}}
        public static string QuestShortDescription602 { get { return Get("QuestShortDescription602");}}
        public static string QuestShortDescription603 { get { return Get("QuestShortDescription603");}}
        public static string QuestShortDescription604 { get { return Get("QuestShortDescription604");}}
        public static string QuestShortDescription605 { get { return Get("QuestShortDescription605");}}
        public static string QuestShortDescription606 { get { return Get("QuestShortDescription606");}}
        public static string QuestShortDescription607 { get { return Get("QuestShortDescription607");}}
        public static string QuestShortDescription608 { get { return Get("QuestShortDescription608");}}
        public static string QuestShortDescription609 { get { return Get("QuestShortDescription609");}}
        /// <summary>
        /// Quest 61 sits between 609 and 610.
        /// </summary>
        public static string QuestShortDescription61 { get { return Get("QuestShortDescription61");}}
        public static string QuestShortDescription610 { get { return Get("QuestShortDescription610");}}
        public static string QuestShortDescription611 { get { return Get("QuestShortDescription611");}}
        public static string QuestShortDescription612 { get { return Get("QuestShortDescription612");}}
        public static string QuestShortDescription613 { get { return Get("QuestShortDescription613");}}
        public static string QuestShortDescription614 { get { return Get("QuestShortDescription614");}}
        public static string QuestShortDescription615 { get { return Get("QuestShortDescription615");}}
        public static string QuestShortDescription616 { get { return Get("QuestShortDescription616");}}
        public static string QuestShortDescription617 { get { return Get("QuestShortDescription617");}}
        public static string QuestShortDescription618 { get { return Get("QuestShortDescription618");}}
        public static string QuestShortDescription619 { get { return Get("QuestShortDescription619");}}
        /// <summary>
        /// The 620 run follows 619 directly in string order.
        /// </summary>
        public static string QuestShortDescription620 { get { return Get("QuestShortDescription620");}}
        public static string QuestShortDescription621 { get { return Get("QuestShortDescription621");}}
        public static string QuestShortDescription622 { get { return Get("QuestShortDescription622");}}
        public static string QuestShortDescription623 { get { return Get("QuestShortDescription623");}}
        public static string QuestShortDescription624 { get { return Get("QuestShortDescription624");}}
        public static string QuestShortDescription625 { get { return Get("QuestShortDescription625");}}
        public static string QuestShortDescription626 { get { return Get("QuestShortDescription626");}}
        public static string QuestShortDescription627 { get { return Get("QuestShortDescription627");}}
        public static string QuestShortDescription628 { get { return Get("QuestShortDescription628");}}
        public static string QuestShortDescription629 { get { return Get("QuestShortDescription629");}}
        /// <summary>
        /// Quest 63 sits between 629 and 630.
        /// </summary>
        public static string QuestShortDescription63 { get { return Get("QuestShortDescription63");}}
        public static string QuestShortDescription630 { get { return Get("QuestShortDescription630");}}
        public static string QuestShortDescription631 { get { return Get("QuestShortDescription631");}}
        public static string QuestShortDescription632 { get { return Get("QuestShortDescription632");}}
        public static string QuestShortDescription633 { get { return Get("QuestShortDescription633");}}
        public static string QuestShortDescription634 { get { return Get("QuestShortDescription634");}}
        public static string QuestShortDescription635 { get { return Get("QuestShortDescription635");}}
        public static string QuestShortDescription636 { get { return Get("QuestShortDescription636");}}
        public static string QuestShortDescription637 { get { return Get("QuestShortDescription637");}}
        public static string QuestShortDescription638 { get { return Get("QuestShortDescription638");}}
        public static string QuestShortDescription639 { get { return Get("QuestShortDescription639");}}
        /// <summary>
        /// Quest 64 sits between 639 and 640.
        /// </summary>
        public static string QuestShortDescription64 { get { return Get("QuestShortDescription64");}}
        public static string QuestShortDescription640 { get { return Get("QuestShortDescription640");}}
        public static string QuestShortDescription641 { get { return Get("QuestShortDescription641");}}
        public static string QuestShortDescription642 { get { return Get("QuestShortDescription642");}}
        public static string QuestShortDescription643 { get { return Get("QuestShortDescription643");}}
        public static string QuestShortDescription644 { get { return Get("QuestShortDescription644");}}
        public static string QuestShortDescription645 { get { return Get("QuestShortDescription645");}}
        public static string QuestShortDescription646 { get { return Get("QuestShortDescription646");}}
        public static string QuestShortDescription647 { get { return Get("QuestShortDescription647");}}
        public static string QuestShortDescription648 { get { return Get("QuestShortDescription648");}}
        public static string QuestShortDescription649 { get { return Get("QuestShortDescription649");}}
        /// <summary>
        /// Quest 65 sits between 649 and 650.
        /// </summary>
        public static string QuestShortDescription65 { get { return Get("QuestShortDescription65");}}
        public static string QuestShortDescription650 { get { return Get("QuestShortDescription650");}}
        public static string QuestShortDescription651 { get { return Get("QuestShortDescription651");}}
        public static string QuestShortDescription652 { get { return Get("QuestShortDescription652");}}
        public static string QuestShortDescription653 { get { return Get("QuestShortDescription653");}}
        public static string QuestShortDescription654 { get { return Get("QuestShortDescription654");}}
        public static string QuestShortDescription655 { get { return Get("QuestShortDescription655");}}
        public static string QuestShortDescription656 { get { return Get("QuestShortDescription656");}}
        public static string QuestShortDescription657 { get { return Get("QuestShortDescription657");}}
        public static string QuestShortDescription658 { get { return Get("QuestShortDescription658");}}
        public static string QuestShortDescription659 { get { return Get("QuestShortDescription659");}}
        /// <summary>
        /// The 660 run follows 659 directly in string order.
        /// </summary>
        public static string QuestShortDescription660 { get { return Get("QuestShortDescription660");}}
        public static string QuestShortDescription661 { get { return Get("QuestShortDescription661");}}
        public static string QuestShortDescription662 { get { return Get("QuestShortDescription662");}}
        public static string QuestShortDescription663 { get { return Get("QuestShortDescription663");}}
        public static string QuestShortDescription664 { get { return Get("QuestShortDescription664");}}
        public static string QuestShortDescription665 { get { return Get("QuestShortDescription665");}}
        public static string QuestShortDescription666 { get { return Get("QuestShortDescription666");}}
        public static string QuestShortDescription667 { get { return Get("QuestShortDescription667");}}
        public static string QuestShortDescription668 { get { return Get("QuestShortDescription668");}}
        public static string QuestShortDescription669 { get { return Get("QuestShortDescription669");}}
        public static string QuestShortDescription670 { get { return Get("QuestShortDescription670");}}
        public static string QuestShortDescription671 { get { return Get("QuestShortDescription671");}}
        public static string QuestShortDescription672 { get { return Get("QuestShortDescription672");}}
        public static string QuestShortDescription673 { get { return Get("QuestShortDescription673");}}
        public static string QuestShortDescription674 { get { return Get("QuestShortDescription674");}}
        public static string QuestShortDescription675 { get { return Get("QuestShortDescription675");}}
        public static string QuestShortDescription676 { get { return Get("QuestShortDescription676");}}
        public static string QuestShortDescription677 { get { return Get("QuestShortDescription677");}}
        /// <summary>
        /// All getters here share the same two-part contract: the identifier callers compile
        /// against, and the literal that selects the stored entry. Keep them in step when splitting
        /// or merging quests.
        /// </summary>
        public static string QuestShortDescription678 { get { return Get("QuestShortDescription678");}}
        public static string QuestShortDescription679 { get { return Get("QuestShortDescription679");}}
        public static string QuestShortDescription680 { get { return Get("QuestShortDescription680");}}
        public static string QuestShortDescription681 { get { return Get("QuestShortDescription681");}}
        public static string QuestShortDescription682 { get { return Get("QuestShortDescription682");}}
        public static string QuestShortDescription683 { get { return Get("QuestShortDescription683");}}
        public static string QuestShortDescription684 { get { return Get("QuestShortDescription684");}}
        public static string QuestShortDescription685 { get { return Get("QuestShortDescription685");}}
        public static string QuestShortDescription686 { get { return Get("QuestShortDescription686");}}
        public static string QuestShortDescription687 { get { return Get("QuestShortDescription687");}}
        public static string QuestShortDescription688 { get { return Get("QuestShortDescription688");}}
        public static string QuestShortDescription689 { get { return Get("QuestShortDescription689");}}
        public static string QuestShortDescription690 { get { return Get("QuestShortDescription690");}}
        public static string QuestShortDescription691 { get { return Get("QuestShortDescription691");}}
        public static string QuestShortDescription692 { get { return Get("QuestShortDescription692");}}
        public static string QuestShortDescription693 { get { return Get("QuestShortDescription693");}}
        public static string QuestShortDescription694 { get { return Get("QuestShortDescription694");}}
        public static string QuestShortDescription695 { get { return Get("QuestShortDescription695");}}
        public static string QuestShortDescription696 { get { return Get("QuestShortDescription696");}}
        public static string QuestShortDescription697 { get { return Get("QuestShortDescription697");}}
        public static string QuestShortDescription698 { get { return Get("QuestShortDescription698");}}
        /// <summary>
        /// Quest 699 is the last key beginning with "6". Quest 7 comes next because '7' is greater
        /// than '6'.
        /// </summary>
        public static string QuestShortDescription699 { get { return Get("QuestShortDescription699");}}
        /// <summary>
        /// Quest 7 falls between 699 and 700. It is greater than "699" at its first digit and less
        /// than "700" because it is a prefix of it, the same rule that placed 5 and 6.
        /// </summary>
        public static string QuestShortDescription7 { get { return Get("QuestShortDescription7");}}
        /// <summary>
        /// Quest 700 opens the block of keys beginning with "7", running through 719 before quest
        /// 72 appears.
        /// </summary>
        public static string QuestShortDescription700 { get { return Get("QuestShortDescription700");}}
        public static string QuestShortDescription701 { get { return Get("QuestShortDescription701");}}
        public static string QuestShortDescription702 { get { return Get("QuestShortDescription702");}}
        public static string QuestShortDescription703 { get { return Get("QuestShortDescription703");}}
        public static string QuestShortDescription704 { get { return Get("QuestShortDescription704");}}
        public static string QuestShortDescription705 { get { return Get("QuestShortDescription705");}}
        public static string QuestShortDescription706 { get { return Get("QuestShortDescription706");}}
        public static string QuestShortDescription707 { get { return Get("QuestShortDescription707");}}
        public static string QuestShortDescription708 { get { return Get("QuestShortDescription708");}}
        public static string QuestShortDescription709 { get { return Get("QuestShortDescription709");}}
        public static string QuestShortDescription710 { get { return Get("QuestShortDescription710");}}
        public static string QuestShortDescription711 { get { return Get("QuestShortDescription711");}}
        public static string QuestShortDescription712 { get { return Get("QuestShortDescription712");}}
        public static string QuestShortDescription713 { get { return Get("QuestShortDescription713");}}
        public static string QuestShortDescription714 { get { return Get("QuestShortDescription714");}}
        public static string QuestShortDescription715 { get { return Get("QuestShortDescription715");}}
        public static string QuestShortDescription716 { get { return Get("QuestShortDescription716");}}
        public static string QuestShortDescription717 { get { return Get("QuestShortDescription717");}}
        public static string QuestShortDescription718 { get { return Get("QuestShortDescription718");}}
        public static string QuestShortDescription719 { get { return Get("QuestShortDescription719");}}
        /// <summary>
        /// Quest 72 sits between 719 and 720, because "72" is a prefix of "720" and its first
        /// digits match "719" until '2' beats '1'.
        /// </summary>
        public static string QuestShortDescription72 { get { return Get("QuestShortDescription72");}}
        /// <summary>
        /// The 720 to 739 run follows quest 72 in string order.
        /// </summary>
        public static string QuestShortDescription720 { get { return Get("QuestShortDescription720");}}
        public static string QuestShortDescription721 { get { return Get("QuestShortDescription721");}}
        public static string QuestShortDescription722 { get { return Get("QuestShortDescription722");}}
        public static string QuestShortDescription723 { get { return Get("QuestShortDescription723");}}
        public static string QuestShortDescription724 { get { return Get("QuestShortDescription724");}}
        public static string QuestShortDescription725 { get { return Get("QuestShortDescription725");}}
        public static string QuestShortDescription726 { get { return Get("QuestShortDescription726");}}
        public static string QuestShortDescription727 { get { return Get("QuestShortDescription727");}}
        public static string QuestShortDescription728 { get { return Get("QuestShortDescription728");}}
        public static string QuestShortDescription729 { get { return Get("QuestShortDescription729");}}
        public static string QuestShortDescription730 { get { return Get("QuestShortDescription730");}}
        public static string QuestShortDescription731 { get { return Get("QuestShortDescription731");}}
        public static string QuestShortDescription732 { get { return Get("QuestShortDescription732");}}
        public static string QuestShortDescription733 { get { return Get("QuestShortDescription733");}}
        public static string QuestShortDescription734 { get { return Get("QuestShortDescription734");}}
        public static string QuestShortDescription735 { get { return Get("QuestShortDescription735");}}
        public static string QuestShortDescription736 { get { return Get("QuestShortDescription736");}}
        public static string QuestShortDescription737 { get { return Get("QuestShortDescription737");}}
        public static string QuestShortDescription738 { get { return Get("QuestShortDescription738");}}
        public static string QuestShortDescription739 { get { return Get("QuestShortDescription739");}}
        /// <summary>
        /// Quest 74 sits between 739 and 740 under the same prefix rule.
        /// </summary>
        public static string QuestShortDescription74 { get { return Get("QuestShortDescription74");}}
        /// <summary>
        /// The 740 run continues to the last property in the class.
        /// </summary>
        public static string QuestShortDescription740 { get { return Get("QuestShortDescription740");}}
        public static string QuestShortDescription741 { get { return Get("QuestShortDescription741");}}
        public static string QuestShortDescription742 { get { return Get("QuestShortDescription742");}}
        public static string QuestShortDescription743 { get { return Get("QuestShortDescription743");}}
        public static string QuestShortDescription744 { get { return Get("QuestShortDescription744");}}
        public static string QuestShortDescription745 { get { return Get("QuestShortDescription745");}}
        public static string QuestShortDescription746 { get { return Get("QuestShortDescription746");}}
        public static string QuestShortDescription747 { get { return Get("QuestShortDescription747");}}
        public static string QuestShortDescription748 { get { return Get("QuestShortDescription748");}}
        public static string QuestShortDescription749 { get { return Get("QuestShortDescription749");}}
        /// <summary>
        /// Quest 750 is the highest number here and the last entry in string order. A new quest
        /// such as 751 would come after it, while something like 76 would also sort after 750
        /// because '6' is greater than '5' at the second digit. Placement is for readability only.
        /// </summary>
        public static string QuestShortDescription750 { get { return Get("QuestShortDescription750");}}
    }
}
