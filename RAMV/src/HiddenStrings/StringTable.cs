// Hidden-string table of part 011 (Localization.StringTable, RAMV/src/RalsaRa/Localization): nothing is decoded.
// Its byte table is not there, so every slot of the cache starts as an empty string (no GetStringN decodes);
// the members the files call that no file of the table holds return empty strings. See README, "Hidden strings".
namespace Localization
{
    internal partial class StringTable
    {
        /// <summary>
        /// The static constructor runs once, before any static member of StringTable is first used.
        /// A caller reaching Cache or any LookupText method therefore finds the slots already
        /// filled, and the runtime runs it on one thread only.
        /// </summary>
        static StringTable()
        {
            // There are 1255 slots, at indexes 0 to 1254, so Cache[1254] is the last one and
            // Cache[1255] throws IndexOutOfRangeException.
            Cache = new string[1255];
            // A new string array starts with every slot null. This loop sets each slot to
            // string.Empty, so code that reads a slot and calls a member such as Length gets 0
            // instead of a NullReferenceException.
            for (int i = 0; i < Cache.Length; i++)
                Cache[i] = string.Empty;
        }

        /// <summary>
        /// Each LookupText method returns string.Empty directly and reads no Cache slot. The number
        /// in its name selects nothing here, and changing Cache does not change what it returns.
        /// </summary>
        public static string LookupText842() { return string.Empty; }
        public static string LookupText845() { return string.Empty; }
        public static string LookupText847() { return string.Empty; }
        public static string LookupText849() { return string.Empty; }
        /// <summary>
        /// The numbers skip, for example from 849 to 870. Each method stands alone, so adding or
        /// removing one touches no other.
        /// </summary>
        public static string LookupText870() { return string.Empty; }
        public static string LookupText872() { return string.Empty; }
        public static string LookupText873() { return string.Empty; }
        public static string LookupText875() { return string.Empty; }
        public static string LookupText877() { return string.Empty; }
        public static string LookupText879() { return string.Empty; }
        public static string LookupText882() { return string.Empty; }
        public static string LookupText884() { return string.Empty; }
        public static string LookupText886() { return string.Empty; }
        public static string LookupText888() { return string.Empty; }
        /// <summary>
        /// The result is never null, so a caller's null check always passes.
        /// </summary>
        public static string LookupText889() { return string.Empty; }
        public static string LookupText890() { return string.Empty; }
        public static string LookupText892() { return string.Empty; }
        public static string LookupText893() { return string.Empty; }
        public static string LookupText894() { return string.Empty; }
        public static string LookupText895() { return string.Empty; }
        public static string LookupText896() { return string.Empty; }
        public static string LookupText897() { return string.Empty; }
        public static string LookupText898() { return string.Empty; }
        public static string LookupText899() { return string.Empty; }
        /// <summary>
        /// Every method here returns the same string.Empty instance, so two results compare equal
        /// both by value and by reference.
        /// </summary>
        public static string LookupText900() { return string.Empty; }
        public static string LookupText901() { return string.Empty; }
        public static string LookupText902() { return string.Empty; }
        public static string LookupText903() { return string.Empty; }
        public static string LookupText904() { return string.Empty; }
        public static string LookupText905() { return string.Empty; }
        public static string LookupText906() { return string.Empty; }
        public static string LookupText907() { return string.Empty; }
        public static string LookupText908() { return string.Empty; }
        public static string LookupText909() { return string.Empty; }
        /// <summary>
        /// In a fresh process, a first call to any of these methods also triggers the Cache fill
        /// above, even though the method itself reads nothing from Cache.
        /// </summary>
        public static string LookupText919() { return string.Empty; }
        public static string LookupText933() { return string.Empty; }
        public static string LookupText988() { return string.Empty; }
        public static string LookupText991() { return string.Empty; }
        /// <summary>
        /// The numbers 1034 to 1069 form one unbroken run of 36 methods, all alike.
        /// </summary>
        public static string LookupText1034() { return string.Empty; }
        public static string LookupText1035() { return string.Empty; }
        public static string LookupText1036() { return string.Empty; }
        public static string LookupText1037() { return string.Empty; }
        public static string LookupText1038() { return string.Empty; }
        public static string LookupText1039() { return string.Empty; }
        public static string LookupText1040() { return string.Empty; }
        public static string LookupText1041() { return string.Empty; }
        public static string LookupText1042() { return string.Empty; }
        public static string LookupText1043() { return string.Empty; }
        public static string LookupText1044() { return string.Empty; }
        public static string LookupText1045() { return string.Empty; }
        public static string LookupText1046() { return string.Empty; }
        public static string LookupText1047() { return string.Empty; }
        public static string LookupText1048() { return string.Empty; }
        public static string LookupText1049() { return string.Empty; }
        public static string LookupText1050() { return string.Empty; }
        public static string LookupText1051() { return string.Empty; }
        public static string LookupText1052() { return string.Empty; }
        public static string LookupText1053() { return string.Empty; }
        public static string LookupText1054() { return string.Empty; }
        public static string LookupText1055() { return string.Empty; }
        public static string LookupText1056() { return string.Empty; }
        public static string LookupText1057() { return string.Empty; }
        public static string LookupText1058() { return string.Empty; }
        public static string LookupText1059() { return string.Empty; }
        public static string LookupText1060() { return string.Empty; }
        public static string LookupText1061() { return string.Empty; }
        public static string LookupText1062() { return string.Empty; }
        public static string LookupText1063() { return string.Empty; }
        public static string LookupText1064() { return string.Empty; }
        public static string LookupText1065() { return string.Empty; }
        public static string LookupText1066() { return string.Empty; }
        public static string LookupText1067() { return string.Empty; }
        public static string LookupText1068() { return string.Empty; }
        public static string LookupText1069() { return string.Empty; }
        /// <summary>
        /// The numbers 1100 to 1106 are the last run: seven methods that return string.Empty like
        /// the rest.
        /// </summary>
        public static string LookupText1100() { return string.Empty; }
        public static string LookupText1101() { return string.Empty; }
        public static string LookupText1102() { return string.Empty; }
        public static string LookupText1103() { return string.Empty; }
        public static string LookupText1104() { return string.Empty; }
        public static string LookupText1105() { return string.Empty; }
        public static string LookupText1106() { return string.Empty; }
    }
}
