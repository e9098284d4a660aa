/*
 * Serves 376 fixed text entries. The entries are stored back to back as UTF-8 bytes in one shared
 * array and become strings only when first asked for. Each numbered getter checks its own slot in
 * a shared cache array. While that slot is still null, the getter calls the single decode helper
 * with its slot number, byte offset and byte count; the helper decodes that span, stores the
 * string in the slot and returns it. Both static arrays are declared here but not filled here, so
 * they must be assigned before any getter runs. The getters' spans tile the byte array from 0 up
 * to 10575 with no gaps and no overlaps.
 */
namespace Localization
{
	[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
	internal partial class StringTable
	{
		/// <summary>
		/// Holds every entry's UTF-8 bytes end to end, and each getter reads only its own span. The
		/// spans run contiguously from offset 0 to 10575, so the array needs at least 10575 bytes,
		/// or the later getters throw ArgumentOutOfRangeException when they decode. If this field
		/// is null, Encoding.GetString throws ArgumentNullException on the first uncached getter,
		/// and no slot is filled. Getters never write to this array; they only read from it.
		/// </summary>
		internal static byte[] EncodedBytes;

		/// <summary>
		/// Has one slot per getter, indexed by the getter's own number, so it needs at least 376
		/// elements (0 through 375). A null element means the entry has not been decoded yet. Any
		/// non-null element, including a zero-length string, is returned as it is and never decoded
		/// again. If the array itself is null, every getter throws NullReferenceException on its
		/// first read, before any decoding. Getters only fill slots and never clear them, so a slot
		/// reset to null by other code would simply be decoded again.
		/// </summary>
		internal static string[] Cache;

		/// <summary>
		/// Decodes r bytes of EncodedBytes starting at offset i, stores the string in Cache slot e,
		/// and returns that same string, so the getter's ?? expression can yield it directly. The
		/// slot is written only after decoding succeeds, so a span that falls outside the array
		/// leaves the slot null and the next call tries again. Every getter passes its own number
		/// as e. Passing another getter's number would let the two getters overwrite each other's
		/// cached text.
		/// </summary>
		private static string DecodeAndCache(int e, int i, int r)
		{
			// The third argument is a byte count, not a character count. A character that takes
			// several UTF-8 bytes makes the string shorter than r. Bytes that do not form valid
			// UTF-8 come out as U+FFFD instead of throwing, because Encoding.UTF8 replaces bad
			// sequences. The same happens when a span boundary splits a multi-byte character. With
			// r equal to 0 the result is a zero-length string.
			string text = System.Text.Encoding.UTF8.GetString(StringTable.EncodedBytes, i, r);
			// No lock guards the null check in the getters or this write. Two threads that both
			// find slot e null may both decode and both store; the strings they store hold equal
			// text, and later calls read whichever write landed last.
			StringTable.Cache[e] = text;
			// Returns the local variable rather than reading Cache[e] again, so the caller gets
			// this call's result even if another thread wrote the slot in between.
			return text;
		}

		public static string GetString0()
		{
			// Entry 0 starts the table at offset 0 and takes 25 bytes, so entry 1 must begin at
			// 25. On a cache hit the helper is not called at all, because ?? evaluates its right
			// side only when the left side is null.
			return StringTable.Cache[0] ?? StringTable.DecodeAndCache(0, 0, 25);
		}

		public static string GetString1()
		{
			// Offset 25 is 0 + 25, the end of entry 0. Every offset equals the previous offset
			// plus the previous byte count, so editing one length means shifting every later
			// offset by the same amount.
			return StringTable.Cache[1] ?? StringTable.DecodeAndCache(1, 25, 15);
		}

		public static string GetString2()
		{
			// Offset 40 comes from 25 + 15. If entry 1's count changed without moving this offset,
			// this entry would start in the middle of other text or skip bytes.
			return StringTable.Cache[2] ?? StringTable.DecodeAndCache(2, 40, 26);
		}

		public static string GetString3()
		{
			// A one-byte span at 66. It decodes to one character only if that byte is a complete
			// UTF-8 character; otherwise the single byte comes out as U+FFFD.
			return StringTable.Cache[3] ?? StringTable.DecodeAndCache(3, 66, 1);
		}

		public static string GetString4()
		{
			// Offset 67 is 66 + 1. These 43 bytes end at 110, which is exactly where entry 5
			// begins; every adjacent pair of getters lines up the same way.
			return StringTable.Cache[4] ?? StringTable.DecodeAndCache(4, 67, 43);
		}

		public static string GetString5()
		{
			return StringTable.Cache[5] ?? StringTable.DecodeAndCache(5, 110, 29);
		}

		public static string GetString6()
		{
			return StringTable.Cache[6] ?? StringTable.DecodeAndCache(6, 139, 36);
		}

		public static string GetString7()
		{
			return StringTable.Cache[7] ?? StringTable.DecodeAndCache(7, 175, 39);
		}

		public static string GetString8()
		{
			// Reads bytes 214 through 273, 60 in all. Encoding.GetString takes a start and a
			// length, so the last argument is never an end index.
			return StringTable.Cache[8] ?? StringTable.DecodeAndCache(8, 214, 60);
		}

		public static string GetString9()
		{
			return StringTable.Cache[9] ?? StringTable.DecodeAndCache(9, 274, 8);
		}

		public static string GetString10()
		{
			return StringTable.Cache[10] ?? StringTable.DecodeAndCache(10, 282, 12);
		}

		public static string GetString11()
		{
			// Entries 9, 10 and 11 sit at offsets 274, 282 and 294 with lengths 8, 12 and 8, so
			// this one ends at 302, where entry 12 starts.
			return StringTable.Cache[11] ?? StringTable.DecodeAndCache(11, 294, 8);
		}

		public static string GetString12()
		{
			return StringTable.Cache[12] ?? StringTable.DecodeAndCache(12, 302, 24);
		}

		public static string GetString13()
		{
			return StringTable.Cache[13] ?? StringTable.DecodeAndCache(13, 326, 17);
		}

		public static string GetString14()
		{
			// Three bytes from 343 end at 346, the offset shared by entries 15 and 16.
			return StringTable.Cache[14] ?? StringTable.DecodeAndCache(14, 343, 3);
		}

		public static string GetString15()
		{
			// The count is 0, so no bytes are read and the result is a zero-length string. That
			// string is non-null, so it is cached and later calls skip the helper. Offset 346 with
			// count 0 is accepted as long as the array holds at least 346 bytes.
			return StringTable.Cache[15] ?? StringTable.DecodeAndCache(15, 346, 0);
		}

		public static string GetString16()
		{
			// Also starts at 346, because entry 15 consumed no bytes. The two entries share an
			// offset but not a cache slot, so each decodes and stores separately.
			return StringTable.Cache[16] ?? StringTable.DecodeAndCache(16, 346, 5);
		}

		public static string GetString17()
		{
			return StringTable.Cache[17] ?? StringTable.DecodeAndCache(17, 351, 13);
		}

		public static string GetString18()
		{
			return StringTable.Cache[18] ?? StringTable.DecodeAndCache(18, 364, 15);
		}

		public static string GetString19()
		{
			return StringTable.Cache[19] ?? StringTable.DecodeAndCache(19, 379, 9);
		}

		public static string GetString20()
		{
			// The first call decodes bytes 388 to 398 into slot 20. A second call finds slot 20
			// non-null and returns that same string object without touching EncodedBytes.
			return StringTable.Cache[20] ?? StringTable.DecodeAndCache(20, 388, 11);
		}

		public static string GetString21()
		{
			return StringTable.Cache[21] ?? StringTable.DecodeAndCache(21, 399, 8);
		}

		public static string GetString22()
		{
			return StringTable.Cache[22] ?? StringTable.DecodeAndCache(22, 407, 10);
		}

		public static string GetString23()
		{
			return StringTable.Cache[23] ?? StringTable.DecodeAndCache(23, 417, 9);
		}

		public static string GetString24()
		{
			return StringTable.Cache[24] ?? StringTable.DecodeAndCache(24, 426, 11);
		}

		public static string GetString25()
		{
			// A 79-byte span from 437 to 515. If it holds multi-byte characters, the returned
			// string's Length is smaller than 79.
			return StringTable.Cache[25] ?? StringTable.DecodeAndCache(25, 437, 79);
		}

		public static string GetString26()
		{
			return StringTable.Cache[26] ?? StringTable.DecodeAndCache(26, 516, 23);
		}

		public static string GetString27()
		{
			return StringTable.Cache[27] ?? StringTable.DecodeAndCache(27, 539, 5);
		}

		public static string GetString28()
		{
			return StringTable.Cache[28] ?? StringTable.DecodeAndCache(28, 544, 11);
		}

		public static string GetString29()
		{
			// This span covers 106 bytes, 555 through 660, among the larger entries. Its decode
			// cost is paid once per slot, however often the getter is called.
			return StringTable.Cache[29] ?? StringTable.DecodeAndCache(29, 555, 106);
		}

		public static string GetString30()
		{
			return StringTable.Cache[30] ?? StringTable.DecodeAndCache(30, 661, 16);
		}

		public static string GetString31()
		{
			return StringTable.Cache[31] ?? StringTable.DecodeAndCache(31, 677, 11);
		}

		public static string GetString32()
		{
			// Offset 688 is 677 + 11, and the 87 bytes end at 775.
			return StringTable.Cache[32] ?? StringTable.DecodeAndCache(32, 688, 87);
		}

		public static string GetString33()
		{
			return StringTable.Cache[33] ?? StringTable.DecodeAndCache(33, 775, 11);
		}

		public static string GetString34()
		{
			// Offset 786 plus 103 bytes gives 889, the start of entry 35.
			return StringTable.Cache[34] ?? StringTable.DecodeAndCache(34, 786, 103);
		}

		public static string GetString35()
		{
			return StringTable.Cache[35] ?? StringTable.DecodeAndCache(35, 889, 11);
		}

		public static string GetString36()
		{
			// Offset 900 plus 95 bytes gives 995, the start of entry 37.
			return StringTable.Cache[36] ?? StringTable.DecodeAndCache(36, 900, 95);
		}

		public static string GetString37()
		{
			return StringTable.Cache[37] ?? StringTable.DecodeAndCache(37, 995, 11);
		}

		public static string GetString38()
		{
			// Offset 1006 plus 67 bytes gives 1073.
			return StringTable.Cache[38] ?? StringTable.DecodeAndCache(38, 1006, 67);
		}

		public static string GetString39()
		{
			return StringTable.Cache[39] ?? StringTable.DecodeAndCache(39, 1073, 15);
		}

		public static string GetString40()
		{
			return StringTable.Cache[40] ?? StringTable.DecodeAndCache(40, 1088, 27);
		}

		public static string GetString41()
		{
			return StringTable.Cache[41] ?? StringTable.DecodeAndCache(41, 1115, 18);
		}

		public static string GetString42()
		{
			return StringTable.Cache[42] ?? StringTable.DecodeAndCache(42, 1133, 27);
		}

		public static string GetString43()
		{
			return StringTable.Cache[43] ?? StringTable.DecodeAndCache(43, 1160, 7);
		}

		public static string GetString44()
		{
			// A four-byte span at 1167. Four bytes can decode to anything from one character to
			// four, depending on how the bytes group into UTF-8 sequences.
			return StringTable.Cache[44] ?? StringTable.DecodeAndCache(44, 1167, 4);
		}

		public static string GetString45()
		{
			// Three bytes at 1171 end at 1174, the start of entry 46.
			return StringTable.Cache[45] ?? StringTable.DecodeAndCache(45, 1171, 3);
		}

		public static string GetString46()
		{
			return StringTable.Cache[46] ?? StringTable.DecodeAndCache(46, 1174, 16);
		}

		public static string GetString47()
		{
			return StringTable.Cache[47] ?? StringTable.DecodeAndCache(47, 1190, 13);
		}

		public static string GetString48()
		{
			return StringTable.Cache[48] ?? StringTable.DecodeAndCache(48, 1203, 7);
		}

		public static string GetString49()
		{
			return StringTable.Cache[49] ?? StringTable.DecodeAndCache(49, 1210, 25);
		}

		public static string GetString50()
		{
			return StringTable.Cache[50] ?? StringTable.DecodeAndCache(50, 1235, 28);
		}

		public static string GetString51()
		{
			return StringTable.Cache[51] ?? StringTable.DecodeAndCache(51, 1263, 5);
		}

		public static string GetString52()
		{
			// Entries 51 to 53 are short spans of 5, 4 and 5 bytes starting at 1263, 1268 and
			// 1272. Together they end at 1277.
			return StringTable.Cache[52] ?? StringTable.DecodeAndCache(52, 1268, 4);
		}

		public static string GetString53()
		{
			return StringTable.Cache[53] ?? StringTable.DecodeAndCache(53, 1272, 5);
		}

		public static string GetString54()
		{
			return StringTable.Cache[54] ?? StringTable.DecodeAndCache(54, 1277, 49);
		}

		public static string GetString55()
		{
			return StringTable.Cache[55] ?? StringTable.DecodeAndCache(55, 1326, 29);
		}

		public static string GetString56()
		{
			return StringTable.Cache[56] ?? StringTable.DecodeAndCache(56, 1355, 11);
		}

		public static string GetString57()
		{
			// Four bytes at 1366 lead into entry 58 at 1370.
			return StringTable.Cache[57] ?? StringTable.DecodeAndCache(57, 1366, 4);
		}

		public static string GetString58()
		{
			return StringTable.Cache[58] ?? StringTable.DecodeAndCache(58, 1370, 35);
		}

		public static string GetString59()
		{
			return StringTable.Cache[59] ?? StringTable.DecodeAndCache(59, 1405, 9);
		}

		public static string GetString60()
		{
			return StringTable.Cache[60] ?? StringTable.DecodeAndCache(60, 1414, 33);
		}

		public static string GetString61()
		{
			return StringTable.Cache[61] ?? StringTable.DecodeAndCache(61, 1447, 12);
		}

		public static string GetString62()
		{
			return StringTable.Cache[62] ?? StringTable.DecodeAndCache(62, 1459, 36);
		}

		public static string GetString63()
		{
			// Another four-byte span, at 1495, ending at 1499.
			return StringTable.Cache[63] ?? StringTable.DecodeAndCache(63, 1495, 4);
		}

		public static string GetString64()
		{
			return StringTable.Cache[64] ?? StringTable.DecodeAndCache(64, 1499, 28);
		}

		public static string GetString65()
		{
			return StringTable.Cache[65] ?? StringTable.DecodeAndCache(65, 1527, 10);
		}

		public static string GetString66()
		{
			return StringTable.Cache[66] ?? StringTable.DecodeAndCache(66, 1537, 34);
		}

		public static string GetString67()
		{
			return StringTable.Cache[67] ?? StringTable.DecodeAndCache(67, 1571, 11);
		}

		public static string GetString68()
		{
			return StringTable.Cache[68] ?? StringTable.DecodeAndCache(68, 1582, 35);
		}

		public static string GetString69()
		{
			return StringTable.Cache[69] ?? StringTable.DecodeAndCache(69, 1617, 11);
		}

		public static string GetString70()
		{
			return StringTable.Cache[70] ?? StringTable.DecodeAndCache(70, 1628, 35);
		}

		public static string GetString71()
		{
			// Three bytes at 1663. An edit that adds a byte here would need offsets from entry 72
			// (1666) onward to move up by one.
			return StringTable.Cache[71] ?? StringTable.DecodeAndCache(71, 1663, 3);
		}

		public static string GetString72()
		{
			return StringTable.Cache[72] ?? StringTable.DecodeAndCache(72, 1666, 18);
		}

		public static string GetString73()
		{
			return StringTable.Cache[73] ?? StringTable.DecodeAndCache(73, 1684, 4);
		}

		public static string GetString74()
		{
			return StringTable.Cache[74] ?? StringTable.DecodeAndCache(74, 1688, 21);
		}

		public static string GetString75()
		{
			return StringTable.Cache[75] ?? StringTable.DecodeAndCache(75, 1709, 44);
		}

		public static string GetString76()
		{
			return StringTable.Cache[76] ?? StringTable.DecodeAndCache(76, 1753, 40);
		}

		public static string GetString77()
		{
			return StringTable.Cache[77] ?? StringTable.DecodeAndCache(77, 1793, 36);
		}

		public static string GetString78()
		{
			return StringTable.Cache[78] ?? StringTable.DecodeAndCache(78, 1829, 40);
		}

		public static string GetString79()
		{
			return StringTable.Cache[79] ?? StringTable.DecodeAndCache(79, 1869, 18);
		}

		public static string GetString80()
		{
			return StringTable.Cache[80] ?? StringTable.DecodeAndCache(80, 1887, 12);
		}

		public static string GetString81()
		{
			return StringTable.Cache[81] ?? StringTable.DecodeAndCache(81, 1899, 14);
		}

		public static string GetString82()
		{
			// This span runs 79 bytes from 1913 to 1992.
			return StringTable.Cache[82] ?? StringTable.DecodeAndCache(82, 1913, 79);
		}

		public static string GetString83()
		{
			return StringTable.Cache[83] ?? StringTable.DecodeAndCache(83, 1992, 24);
		}

		public static string GetString84()
		{
			return StringTable.Cache[84] ?? StringTable.DecodeAndCache(84, 2016, 9);
		}

		public static string GetString85()
		{
			return StringTable.Cache[85] ?? StringTable.DecodeAndCache(85, 2025, 24);
		}

		public static string GetString86()
		{
			return StringTable.Cache[86] ?? StringTable.DecodeAndCache(86, 2049, 44);
		}

		public static string GetString87()
		{
			return StringTable.Cache[87] ?? StringTable.DecodeAndCache(87, 2093, 33);
		}

		public static string GetString88()
		{
			return StringTable.Cache[88] ?? StringTable.DecodeAndCache(88, 2126, 14);
		}

		public static string GetString89()
		{
			return StringTable.Cache[89] ?? StringTable.DecodeAndCache(89, 2140, 48);
		}

		public static string GetString90()
		{
			return StringTable.Cache[90] ?? StringTable.DecodeAndCache(90, 2188, 42);
		}

		public static string GetString91()
		{
			return StringTable.Cache[91] ?? StringTable.DecodeAndCache(91, 2230, 17);
		}

		public static string GetString92()
		{
			// This span runs 78 bytes from 2247 to 2325.
			return StringTable.Cache[92] ?? StringTable.DecodeAndCache(92, 2247, 78);
		}

		public static string GetString93()
		{
			return StringTable.Cache[93] ?? StringTable.DecodeAndCache(93, 2325, 14);
		}

		public static string GetString94()
		{
			return StringTable.Cache[94] ?? StringTable.DecodeAndCache(94, 2339, 4);
		}

		public static string GetString95()
		{
			return StringTable.Cache[95] ?? StringTable.DecodeAndCache(95, 2343, 10);
		}

		public static string GetString96()
		{
			// A two-byte span at 2353. It yields two one-byte characters, one two-byte character,
			// or replacement characters if neither pattern fits.
			return StringTable.Cache[96] ?? StringTable.DecodeAndCache(96, 2353, 2);
		}

		public static string GetString97()
		{
			return StringTable.Cache[97] ?? StringTable.DecodeAndCache(97, 2355, 18);
		}

		public static string GetString98()
		{
			return StringTable.Cache[98] ?? StringTable.DecodeAndCache(98, 2373, 17);
		}

		public static string GetString99()
		{
			return StringTable.Cache[99] ?? StringTable.DecodeAndCache(99, 2390, 14);
		}

		public static string GetString100()
		{
			return StringTable.Cache[100] ?? StringTable.DecodeAndCache(100, 2404, 13);
		}

		public static string GetString101()
		{
			return StringTable.Cache[101] ?? StringTable.DecodeAndCache(101, 2417, 11);
		}

		public static string GetString102()
		{
			return StringTable.Cache[102] ?? StringTable.DecodeAndCache(102, 2428, 6);
		}

		public static string GetString103()
		{
			return StringTable.Cache[103] ?? StringTable.DecodeAndCache(103, 2434, 14);
		}

		public static string GetString104()
		{
			// This span runs 81 bytes from 2448 to 2529.
			return StringTable.Cache[104] ?? StringTable.DecodeAndCache(104, 2448, 81);
		}

		public static string GetString105()
		{
			return StringTable.Cache[105] ?? StringTable.DecodeAndCache(105, 2529, 49);
		}

		public static string GetString106()
		{
			return StringTable.Cache[106] ?? StringTable.DecodeAndCache(106, 2578, 45);
		}

		public static string GetString107()
		{
			return StringTable.Cache[107] ?? StringTable.DecodeAndCache(107, 2623, 14);
		}

		public static string GetString108()
		{
			// This span runs 76 bytes from 2637 to 2713.
			return StringTable.Cache[108] ?? StringTable.DecodeAndCache(108, 2637, 76);
		}

		public static string GetString109()
		{
			return StringTable.Cache[109] ?? StringTable.DecodeAndCache(109, 2713, 20);
		}

		public static string GetString110()
		{
			return StringTable.Cache[110] ?? StringTable.DecodeAndCache(110, 2733, 22);
		}

		public static string GetString111()
		{
			return StringTable.Cache[111] ?? StringTable.DecodeAndCache(111, 2755, 37);
		}

		public static string GetString112()
		{
			return StringTable.Cache[112] ?? StringTable.DecodeAndCache(112, 2792, 11);
		}

		public static string GetString113()
		{
			// At 109 bytes, from 2803 to 2912, one of the longest entries.
			return StringTable.Cache[113] ?? StringTable.DecodeAndCache(113, 2803, 109);
		}

		public static string GetString114()
		{
			return StringTable.Cache[114] ?? StringTable.DecodeAndCache(114, 2912, 35);
		}

		public static string GetString115()
		{
			return StringTable.Cache[115] ?? StringTable.DecodeAndCache(115, 2947, 17);
		}

		public static string GetString116()
		{
			return StringTable.Cache[116] ?? StringTable.DecodeAndCache(116, 2964, 51);
		}

		public static string GetString117()
		{
			return StringTable.Cache[117] ?? StringTable.DecodeAndCache(117, 3015, 9);
		}

		public static string GetString118()
		{
			return StringTable.Cache[118] ?? StringTable.DecodeAndCache(118, 3024, 23);
		}

		public static string GetString119()
		{
			return StringTable.Cache[119] ?? StringTable.DecodeAndCache(119, 3047, 10);
		}

		public static string GetString120()
		{
			// Offset 3057 plus 38 gives 3095. From entry 120 to entry 145 the lengths swing
			// between short spans of 4 to 12 bytes and longer spans of 28 to 38.
			return StringTable.Cache[120] ?? StringTable.DecodeAndCache(120, 3057, 38);
		}

		public static string GetString121()
		{
			return StringTable.Cache[121] ?? StringTable.DecodeAndCache(121, 3095, 34);
		}

		public static string GetString122()
		{
			return StringTable.Cache[122] ?? StringTable.DecodeAndCache(122, 3129, 4);
		}

		public static string GetString123()
		{
			return StringTable.Cache[123] ?? StringTable.DecodeAndCache(123, 3133, 28);
		}

		public static string GetString124()
		{
			return StringTable.Cache[124] ?? StringTable.DecodeAndCache(124, 3161, 8);
		}

		public static string GetString125()
		{
			return StringTable.Cache[125] ?? StringTable.DecodeAndCache(125, 3169, 32);
		}

		public static string GetString126()
		{
			return StringTable.Cache[126] ?? StringTable.DecodeAndCache(126, 3201, 8);
		}

		public static string GetString127()
		{
			return StringTable.Cache[127] ?? StringTable.DecodeAndCache(127, 3209, 32);
		}

		public static string GetString128()
		{
			// Four bytes at 3241, between two 28-to-32-byte spans.
			return StringTable.Cache[128] ?? StringTable.DecodeAndCache(128, 3241, 4);
		}

		public static string GetString129()
		{
			return StringTable.Cache[129] ?? StringTable.DecodeAndCache(129, 3245, 28);
		}

		public static string GetString130()
		{
			return StringTable.Cache[130] ?? StringTable.DecodeAndCache(130, 3273, 11);
		}

		public static string GetString131()
		{
			return StringTable.Cache[131] ?? StringTable.DecodeAndCache(131, 3284, 35);
		}

		public static string GetString132()
		{
			return StringTable.Cache[132] ?? StringTable.DecodeAndCache(132, 3319, 10);
		}

		public static string GetString133()
		{
			return StringTable.Cache[133] ?? StringTable.DecodeAndCache(133, 3329, 34);
		}

		public static string GetString134()
		{
			return StringTable.Cache[134] ?? StringTable.DecodeAndCache(134, 3363, 7);
		}

		public static string GetString135()
		{
			return StringTable.Cache[135] ?? StringTable.DecodeAndCache(135, 3370, 31);
		}

		public static string GetString136()
		{
			// Five bytes at 3401 end at 3406, the start of entry 137.
			return StringTable.Cache[136] ?? StringTable.DecodeAndCache(136, 3401, 5);
		}

		public static string GetString137()
		{
			return StringTable.Cache[137] ?? StringTable.DecodeAndCache(137, 3406, 29);
		}

		public static string GetString138()
		{
			return StringTable.Cache[138] ?? StringTable.DecodeAndCache(138, 3435, 7);
		}

		public static string GetString139()
		{
			return StringTable.Cache[139] ?? StringTable.DecodeAndCache(139, 3442, 31);
		}

		public static string GetString140()
		{
			return StringTable.Cache[140] ?? StringTable.DecodeAndCache(140, 3473, 12);
		}

		public static string GetString141()
		{
			return StringTable.Cache[141] ?? StringTable.DecodeAndCache(141, 3485, 36);
		}

		public static string GetString142()
		{
			return StringTable.Cache[142] ?? StringTable.DecodeAndCache(142, 3521, 11);
		}

		public static string GetString143()
		{
			return StringTable.Cache[143] ?? StringTable.DecodeAndCache(143, 3532, 35);
		}

		public static string GetString144()
		{
			return StringTable.Cache[144] ?? StringTable.DecodeAndCache(144, 3567, 4);
		}

		public static string GetString145()
		{
			return StringTable.Cache[145] ?? StringTable.DecodeAndCache(145, 3571, 28);
		}

		public static string GetString146()
		{
			return StringTable.Cache[146] ?? StringTable.DecodeAndCache(146, 3599, 16);
		}

		public static string GetString147()
		{
			return StringTable.Cache[147] ?? StringTable.DecodeAndCache(147, 3615, 12);
		}

		public static string GetString148()
		{
			// This span runs 73 bytes from 3627 to 3700.
			return StringTable.Cache[148] ?? StringTable.DecodeAndCache(148, 3627, 73);
		}

		public static string GetString149()
		{
			return StringTable.Cache[149] ?? StringTable.DecodeAndCache(149, 3700, 49);
		}

		public static string GetString150()
		{
			return StringTable.Cache[150] ?? StringTable.DecodeAndCache(150, 3749, 22);
		}

		public static string GetString151()
		{
			return StringTable.Cache[151] ?? StringTable.DecodeAndCache(151, 3771, 50);
		}

		public static string GetString152()
		{
			return StringTable.Cache[152] ?? StringTable.DecodeAndCache(152, 3821, 10);
		}

		public static string GetString153()
		{
			return StringTable.Cache[153] ?? StringTable.DecodeAndCache(153, 3831, 43);
		}

		public static string GetString154()
		{
			return StringTable.Cache[154] ?? StringTable.DecodeAndCache(154, 3874, 37);
		}

		public static string GetString155()
		{
			return StringTable.Cache[155] ?? StringTable.DecodeAndCache(155, 3911, 48);
		}

		public static string GetString156()
		{
			// Offset 3959 plus 25 gives 3984.
			return StringTable.Cache[156] ?? StringTable.DecodeAndCache(156, 3959, 25);
		}

		public static string GetString157()
		{
			return StringTable.Cache[157] ?? StringTable.DecodeAndCache(157, 3984, 18);
		}

		public static string GetString158()
		{
			return StringTable.Cache[158] ?? StringTable.DecodeAndCache(158, 4002, 46);
		}

		public static string GetString159()
		{
			return StringTable.Cache[159] ?? StringTable.DecodeAndCache(159, 4048, 15);
		}

		public static string GetString160()
		{
			return StringTable.Cache[160] ?? StringTable.DecodeAndCache(160, 4063, 23);
		}

		public static string GetString161()
		{
			return StringTable.Cache[161] ?? StringTable.DecodeAndCache(161, 4086, 41);
		}

		public static string GetString162()
		{
			return StringTable.Cache[162] ?? StringTable.DecodeAndCache(162, 4127, 22);
		}

		public static string GetString163()
		{
			return StringTable.Cache[163] ?? StringTable.DecodeAndCache(163, 4149, 44);
		}

		public static string GetString164()
		{
			return StringTable.Cache[164] ?? StringTable.DecodeAndCache(164, 4193, 39);
		}

		public static string GetString165()
		{
			return StringTable.Cache[165] ?? StringTable.DecodeAndCache(165, 4232, 25);
		}

		public static string GetString166()
		{
			return StringTable.Cache[166] ?? StringTable.DecodeAndCache(166, 4257, 11);
		}

		public static string GetString167()
		{
			return StringTable.Cache[167] ?? StringTable.DecodeAndCache(167, 4268, 13);
		}

		public static string GetString168()
		{
			// Starts a run of six two-byte spans, entries 168 to 173, at 4281, 4283, 4285, 4287,
			// 4289 and 4291. Each offset is 2 more than the previous.
			return StringTable.Cache[168] ?? StringTable.DecodeAndCache(168, 4281, 2);
		}

		public static string GetString169()
		{
			return StringTable.Cache[169] ?? StringTable.DecodeAndCache(169, 4283, 2);
		}

		public static string GetString170()
		{
			return StringTable.Cache[170] ?? StringTable.DecodeAndCache(170, 4285, 2);
		}

		public static string GetString171()
		{
			return StringTable.Cache[171] ?? StringTable.DecodeAndCache(171, 4287, 2);
		}

		public static string GetString172()
		{
			return StringTable.Cache[172] ?? StringTable.DecodeAndCache(172, 4289, 2);
		}

		public static string GetString173()
		{
			// Last of the two-byte run: 4291 + 2 = 4293, where entry 174 begins.
			return StringTable.Cache[173] ?? StringTable.DecodeAndCache(173, 4291, 2);
		}

		public static string GetString174()
		{
			// Offset 4293 follows directly from the two-byte run above.
			return StringTable.Cache[174] ?? StringTable.DecodeAndCache(174, 4293, 11);
		}

		public static string GetString175()
		{
			return StringTable.Cache[175] ?? StringTable.DecodeAndCache(175, 4304, 24);
		}

		public static string GetString176()
		{
			return StringTable.Cache[176] ?? StringTable.DecodeAndCache(176, 4328, 16);
		}

		public static string GetString177()
		{
			return StringTable.Cache[177] ?? StringTable.DecodeAndCache(177, 4344, 13);
		}

		public static string GetString178()
		{
			return StringTable.Cache[178] ?? StringTable.DecodeAndCache(178, 4357, 10);
		}

		public static string GetString179()
		{
			return StringTable.Cache[179] ?? StringTable.DecodeAndCache(179, 4367, 12);
		}

		public static string GetString180()
		{
			return StringTable.Cache[180] ?? StringTable.DecodeAndCache(180, 4379, 20);
		}

		public static string GetString181()
		{
			return StringTable.Cache[181] ?? StringTable.DecodeAndCache(181, 4399, 25);
		}

		public static string GetString182()
		{
			return StringTable.Cache[182] ?? StringTable.DecodeAndCache(182, 4424, 10);
		}

		public static string GetString183()
		{
			return StringTable.Cache[183] ?? StringTable.DecodeAndCache(183, 4434, 13);
		}

		public static string GetString184()
		{
			return StringTable.Cache[184] ?? StringTable.DecodeAndCache(184, 4447, 16);
		}

		public static string GetString185()
		{
			return StringTable.Cache[185] ?? StringTable.DecodeAndCache(185, 4463, 7);
		}

		public static string GetString186()
		{
			return StringTable.Cache[186] ?? StringTable.DecodeAndCache(186, 4470, 37);
		}

		public static string GetString187()
		{
			return StringTable.Cache[187] ?? StringTable.DecodeAndCache(187, 4507, 19);
		}

		public static string GetString188()
		{
			return StringTable.Cache[188] ?? StringTable.DecodeAndCache(188, 4526, 47);
		}

		public static string GetString189()
		{
			return StringTable.Cache[189] ?? StringTable.DecodeAndCache(189, 4573, 43);
		}

		public static string GetString190()
		{
			return StringTable.Cache[190] ?? StringTable.DecodeAndCache(190, 4616, 34);
		}

		public static string GetString191()
		{
			return StringTable.Cache[191] ?? StringTable.DecodeAndCache(191, 4650, 31);
		}

		public static string GetString192()
		{
			// This span runs 70 bytes from 4681 to 4751.
			return StringTable.Cache[192] ?? StringTable.DecodeAndCache(192, 4681, 70);
		}

		public static string GetString193()
		{
			return StringTable.Cache[193] ?? StringTable.DecodeAndCache(193, 4751, 13);
		}

		public static string GetString194()
		{
			return StringTable.Cache[194] ?? StringTable.DecodeAndCache(194, 4764, 11);
		}

		public static string GetString195()
		{
			return StringTable.Cache[195] ?? StringTable.DecodeAndCache(195, 4775, 13);
		}

		public static string GetString196()
		{
			return StringTable.Cache[196] ?? StringTable.DecodeAndCache(196, 4788, 14);
		}

		public static string GetString197()
		{
			return StringTable.Cache[197] ?? StringTable.DecodeAndCache(197, 4802, 16);
		}

		public static string GetString198()
		{
			return StringTable.Cache[198] ?? StringTable.DecodeAndCache(198, 4818, 14);
		}

		public static string GetString199()
		{
			return StringTable.Cache[199] ?? StringTable.DecodeAndCache(199, 4832, 16);
		}

		public static string GetString200()
		{
			// This span runs 76 bytes from 4848 to 4924.
			return StringTable.Cache[200] ?? StringTable.DecodeAndCache(200, 4848, 76);
		}

		public static string GetString201()
		{
			return StringTable.Cache[201] ?? StringTable.DecodeAndCache(201, 4924, 12);
		}

		public static string GetString202()
		{
			// The largest span in the table: 190 bytes from 4936, ending at 5126.
			return StringTable.Cache[202] ?? StringTable.DecodeAndCache(202, 4936, 190);
		}

		public static string GetString203()
		{
			// Offset 5126 is 4936 + 190, the end of the largest entry.
			return StringTable.Cache[203] ?? StringTable.DecodeAndCache(203, 5126, 12);
		}

		public static string GetString204()
		{
			return StringTable.Cache[204] ?? StringTable.DecodeAndCache(204, 5138, 24);
		}

		public static string GetString205()
		{
			return StringTable.Cache[205] ?? StringTable.DecodeAndCache(205, 5162, 9);
		}

		public static string GetString206()
		{
			return StringTable.Cache[206] ?? StringTable.DecodeAndCache(206, 5171, 23);
		}

		public static string GetString207()
		{
			return StringTable.Cache[207] ?? StringTable.DecodeAndCache(207, 5194, 13);
		}

		public static string GetString208()
		{
			return StringTable.Cache[208] ?? StringTable.DecodeAndCache(208, 5207, 31);
		}

		public static string GetString209()
		{
			return StringTable.Cache[209] ?? StringTable.DecodeAndCache(209, 5238, 21);
		}

		public static string GetString210()
		{
			return StringTable.Cache[210] ?? StringTable.DecodeAndCache(210, 5259, 29);
		}

		public static string GetString211()
		{
			return StringTable.Cache[211] ?? StringTable.DecodeAndCache(211, 5288, 20);
		}

		public static string GetString212()
		{
			return StringTable.Cache[212] ?? StringTable.DecodeAndCache(212, 5308, 24);
		}

		public static string GetString213()
		{
			// A one-byte span at 5332. Entry 214 therefore starts at 5333.
			return StringTable.Cache[213] ?? StringTable.DecodeAndCache(213, 5332, 1);
		}

		public static string GetString214()
		{
			// Offset 5333 is 5332 + 1, right after the one-byte entry 213.
			return StringTable.Cache[214] ?? StringTable.DecodeAndCache(214, 5333, 22);
		}

		public static string GetString215()
		{
			return StringTable.Cache[215] ?? StringTable.DecodeAndCache(215, 5355, 24);
		}

		public static string GetString216()
		{
			return StringTable.Cache[216] ?? StringTable.DecodeAndCache(216, 5379, 11);
		}

		public static string GetString217()
		{
			return StringTable.Cache[217] ?? StringTable.DecodeAndCache(217, 5390, 10);
		}

		public static string GetString218()
		{
			return StringTable.Cache[218] ?? StringTable.DecodeAndCache(218, 5400, 35);
		}

		public static string GetString219()
		{
			return StringTable.Cache[219] ?? StringTable.DecodeAndCache(219, 5435, 24);
		}

		public static string GetString220()
		{
			return StringTable.Cache[220] ?? StringTable.DecodeAndCache(220, 5459, 25);
		}

		public static string GetString221()
		{
			return StringTable.Cache[221] ?? StringTable.DecodeAndCache(221, 5484, 57);
		}

		public static string GetString222()
		{
			return StringTable.Cache[222] ?? StringTable.DecodeAndCache(222, 5541, 27);
		}

		public static string GetString223()
		{
			return StringTable.Cache[223] ?? StringTable.DecodeAndCache(223, 5568, 12);
		}

		public static string GetString224()
		{
			// This span runs 111 bytes from 5580 to 5691.
			return StringTable.Cache[224] ?? StringTable.DecodeAndCache(224, 5580, 111);
		}

		public static string GetString225()
		{
			return StringTable.Cache[225] ?? StringTable.DecodeAndCache(225, 5691, 32);
		}

		public static string GetString226()
		{
			return StringTable.Cache[226] ?? StringTable.DecodeAndCache(226, 5723, 11);
		}

		public static string GetString227()
		{
			// This span runs 97 bytes from 5734 to 5831.
			return StringTable.Cache[227] ?? StringTable.DecodeAndCache(227, 5734, 97);
		}

		public static string GetString228()
		{
			return StringTable.Cache[228] ?? StringTable.DecodeAndCache(228, 5831, 12);
		}

		public static string GetString229()
		{
			return StringTable.Cache[229] ?? StringTable.DecodeAndCache(229, 5843, 25);
		}

		public static string GetString230()
		{
			return StringTable.Cache[230] ?? StringTable.DecodeAndCache(230, 5868, 20);
		}

		public static string GetString231()
		{
			return StringTable.Cache[231] ?? StringTable.DecodeAndCache(231, 5888, 12);
		}

		public static string GetString232()
		{
			return StringTable.Cache[232] ?? StringTable.DecodeAndCache(232, 5900, 51);
		}

		public static string GetString233()
		{
			return StringTable.Cache[233] ?? StringTable.DecodeAndCache(233, 5951, 25);
		}

		public static string GetString234()
		{
			return StringTable.Cache[234] ?? StringTable.DecodeAndCache(234, 5976, 12);
		}

		public static string GetString235()
		{
			// This span runs 99 bytes from 5988 to 6087.
			return StringTable.Cache[235] ?? StringTable.DecodeAndCache(235, 5988, 99);
		}

		public static string GetString236()
		{
			return StringTable.Cache[236] ?? StringTable.DecodeAndCache(236, 6087, 24);
		}

		public static string GetString237()
		{
			return StringTable.Cache[237] ?? StringTable.DecodeAndCache(237, 6111, 49);
		}

		public static string GetString238()
		{
			return StringTable.Cache[238] ?? StringTable.DecodeAndCache(238, 6160, 20);
		}

		public static string GetString239()
		{
			return StringTable.Cache[239] ?? StringTable.DecodeAndCache(239, 6180, 35);
		}

		public static string GetString240()
		{
			return StringTable.Cache[240] ?? StringTable.DecodeAndCache(240, 6215, 7);
		}

		public static string GetString241()
		{
			return StringTable.Cache[241] ?? StringTable.DecodeAndCache(241, 6222, 22);
		}

		public static string GetString242()
		{
			return StringTable.Cache[242] ?? StringTable.DecodeAndCache(242, 6244, 11);
		}

		public static string GetString243()
		{
			return StringTable.Cache[243] ?? StringTable.DecodeAndCache(243, 6255, 8);
		}

		public static string GetString244()
		{
			return StringTable.Cache[244] ?? StringTable.DecodeAndCache(244, 6263, 15);
		}

		public static string GetString245()
		{
			return StringTable.Cache[245] ?? StringTable.DecodeAndCache(245, 6278, 15);
		}

		public static string GetString246()
		{
			return StringTable.Cache[246] ?? StringTable.DecodeAndCache(246, 6293, 20);
		}

		public static string GetString247()
		{
			return StringTable.Cache[247] ?? StringTable.DecodeAndCache(247, 6313, 17);
		}

		public static string GetString248()
		{
			return StringTable.Cache[248] ?? StringTable.DecodeAndCache(248, 6330, 28);
		}

		public static string GetString249()
		{
			// Six bytes at 6358 end at 6364.
			return StringTable.Cache[249] ?? StringTable.DecodeAndCache(249, 6358, 6);
		}

		public static string GetString250()
		{
			return StringTable.Cache[250] ?? StringTable.DecodeAndCache(250, 6364, 17);
		}

		public static string GetString251()
		{
			return StringTable.Cache[251] ?? StringTable.DecodeAndCache(251, 6381, 12);
		}

		public static string GetString252()
		{
			return StringTable.Cache[252] ?? StringTable.DecodeAndCache(252, 6393, 16);
		}

		public static string GetString253()
		{
			return StringTable.Cache[253] ?? StringTable.DecodeAndCache(253, 6409, 26);
		}

		public static string GetString254()
		{
			return StringTable.Cache[254] ?? StringTable.DecodeAndCache(254, 6435, 35);
		}

		public static string GetString255()
		{
			return StringTable.Cache[255] ?? StringTable.DecodeAndCache(255, 6470, 13);
		}

		public static string GetString256()
		{
			return StringTable.Cache[256] ?? StringTable.DecodeAndCache(256, 6483, 35);
		}

		public static string GetString257()
		{
			return StringTable.Cache[257] ?? StringTable.DecodeAndCache(257, 6518, 27);
		}

		public static string GetString258()
		{
			return StringTable.Cache[258] ?? StringTable.DecodeAndCache(258, 6545, 21);
		}

		public static string GetString259()
		{
			return StringTable.Cache[259] ?? StringTable.DecodeAndCache(259, 6566, 35);
		}

		public static string GetString260()
		{
			return StringTable.Cache[260] ?? StringTable.DecodeAndCache(260, 6601, 32);
		}

		public static string GetString261()
		{
			// A two-byte span at 6633 between much longer entries. Entry 262 picks up at 6635.
			return StringTable.Cache[261] ?? StringTable.DecodeAndCache(261, 6633, 2);
		}

		public static string GetString262()
		{
			return StringTable.Cache[262] ?? StringTable.DecodeAndCache(262, 6635, 40);
		}

		public static string GetString263()
		{
			return StringTable.Cache[263] ?? StringTable.DecodeAndCache(263, 6675, 34);
		}

		public static string GetString264()
		{
			return StringTable.Cache[264] ?? StringTable.DecodeAndCache(264, 6709, 14);
		}

		public static string GetString265()
		{
			return StringTable.Cache[265] ?? StringTable.DecodeAndCache(265, 6723, 14);
		}

		public static string GetString266()
		{
			return StringTable.Cache[266] ?? StringTable.DecodeAndCache(266, 6737, 15);
		}

		public static string GetString267()
		{
			return StringTable.Cache[267] ?? StringTable.DecodeAndCache(267, 6752, 33);
		}

		public static string GetString268()
		{
			return StringTable.Cache[268] ?? StringTable.DecodeAndCache(268, 6785, 11);
		}

		public static string GetString269()
		{
			return StringTable.Cache[269] ?? StringTable.DecodeAndCache(269, 6796, 38);
		}

		public static string GetString270()
		{
			return StringTable.Cache[270] ?? StringTable.DecodeAndCache(270, 6834, 22);
		}

		public static string GetString271()
		{
			return StringTable.Cache[271] ?? StringTable.DecodeAndCache(271, 6856, 6);
		}

		public static string GetString272()
		{
			// Three bytes at 6862 end at 6865.
			return StringTable.Cache[272] ?? StringTable.DecodeAndCache(272, 6862, 3);
		}

		public static string GetString273()
		{
			return StringTable.Cache[273] ?? StringTable.DecodeAndCache(273, 6865, 27);
		}

		public static string GetString274()
		{
			// This span runs 108 bytes from 6892 to 7000.
			return StringTable.Cache[274] ?? StringTable.DecodeAndCache(274, 6892, 108);
		}

		public static string GetString275()
		{
			return StringTable.Cache[275] ?? StringTable.DecodeAndCache(275, 7000, 39);
		}

		public static string GetString276()
		{
			return StringTable.Cache[276] ?? StringTable.DecodeAndCache(276, 7039, 26);
		}

		public static string GetString277()
		{
			return StringTable.Cache[277] ?? StringTable.DecodeAndCache(277, 7065, 38);
		}

		public static string GetString278()
		{
			return StringTable.Cache[278] ?? StringTable.DecodeAndCache(278, 7103, 16);
		}

		public static string GetString279()
		{
			return StringTable.Cache[279] ?? StringTable.DecodeAndCache(279, 7119, 12);
		}

		public static string GetString280()
		{
			// This span runs 118 bytes from 7131 to 7249.
			return StringTable.Cache[280] ?? StringTable.DecodeAndCache(280, 7131, 118);
		}

		public static string GetString281()
		{
			return StringTable.Cache[281] ?? StringTable.DecodeAndCache(281, 7249, 36);
		}

		public static string GetString282()
		{
			return StringTable.Cache[282] ?? StringTable.DecodeAndCache(282, 7285, 44);
		}

		public static string GetString283()
		{
			return StringTable.Cache[283] ?? StringTable.DecodeAndCache(283, 7329, 43);
		}

		public static string GetString284()
		{
			return StringTable.Cache[284] ?? StringTable.DecodeAndCache(284, 7372, 13);
		}

		public static string GetString285()
		{
			return StringTable.Cache[285] ?? StringTable.DecodeAndCache(285, 7385, 32);
		}

		public static string GetString286()
		{
			return StringTable.Cache[286] ?? StringTable.DecodeAndCache(286, 7417, 23);
		}

		public static string GetString287()
		{
			return StringTable.Cache[287] ?? StringTable.DecodeAndCache(287, 7440, 33);
		}

		public static string GetString288()
		{
			return StringTable.Cache[288] ?? StringTable.DecodeAndCache(288, 7473, 46);
		}

		public static string GetString289()
		{
			return StringTable.Cache[289] ?? StringTable.DecodeAndCache(289, 7519, 16);
		}

		public static string GetString290()
		{
			return StringTable.Cache[290] ?? StringTable.DecodeAndCache(290, 7535, 44);
		}

		public static string GetString291()
		{
			return StringTable.Cache[291] ?? StringTable.DecodeAndCache(291, 7579, 30);
		}

		public static string GetString292()
		{
			return StringTable.Cache[292] ?? StringTable.DecodeAndCache(292, 7609, 13);
		}

		public static string GetString293()
		{
			return StringTable.Cache[293] ?? StringTable.DecodeAndCache(293, 7622, 12);
		}

		public static string GetString294()
		{
			// The second-largest span: 151 bytes from 7634, ending at 7785.
			return StringTable.Cache[294] ?? StringTable.DecodeAndCache(294, 7634, 151);
		}

		public static string GetString295()
		{
			return StringTable.Cache[295] ?? StringTable.DecodeAndCache(295, 7785, 27);
		}

		public static string GetString296()
		{
			return StringTable.Cache[296] ?? StringTable.DecodeAndCache(296, 7812, 66);
		}

		public static string GetString297()
		{
			// This span runs 119 bytes from 7878 to 7997.
			return StringTable.Cache[297] ?? StringTable.DecodeAndCache(297, 7878, 119);
		}

		public static string GetString298()
		{
			return StringTable.Cache[298] ?? StringTable.DecodeAndCache(298, 7997, 13);
		}

		public static string GetString299()
		{
			return StringTable.Cache[299] ?? StringTable.DecodeAndCache(299, 8010, 12);
		}

		public static string GetString300()
		{
			return StringTable.Cache[300] ?? StringTable.DecodeAndCache(300, 8022, 85);
		}

		public static string GetString301()
		{
			return StringTable.Cache[301] ?? StringTable.DecodeAndCache(301, 8107, 15);
		}

		public static string GetString302()
		{
			return StringTable.Cache[302] ?? StringTable.DecodeAndCache(302, 8122, 48);
		}

		public static string GetString303()
		{
			return StringTable.Cache[303] ?? StringTable.DecodeAndCache(303, 8170, 36);
		}

		public static string GetString304()
		{
			return StringTable.Cache[304] ?? StringTable.DecodeAndCache(304, 8206, 64);
		}

		public static string GetString305()
		{
			return StringTable.Cache[305] ?? StringTable.DecodeAndCache(305, 8270, 29);
		}

		public static string GetString306()
		{
			return StringTable.Cache[306] ?? StringTable.DecodeAndCache(306, 8299, 60);
		}

		public static string GetString307()
		{
			return StringTable.Cache[307] ?? StringTable.DecodeAndCache(307, 8359, 68);
		}

		public static string GetString308()
		{
			return StringTable.Cache[308] ?? StringTable.DecodeAndCache(308, 8427, 19);
		}

		public static string GetString309()
		{
			return StringTable.Cache[309] ?? StringTable.DecodeAndCache(309, 8446, 12);
		}

		public static string GetString310()
		{
			return StringTable.Cache[310] ?? StringTable.DecodeAndCache(310, 8458, 7);
		}

		public static string GetString311()
		{
			return StringTable.Cache[311] ?? StringTable.DecodeAndCache(311, 8465, 12);
		}

		public static string GetString312()
		{
			// This span runs 135 bytes from 8477 to 8612.
			return StringTable.Cache[312] ?? StringTable.DecodeAndCache(312, 8477, 135);
		}

		public static string GetString313()
		{
			return StringTable.Cache[313] ?? StringTable.DecodeAndCache(313, 8612, 50);
		}

		public static string GetString314()
		{
			return StringTable.Cache[314] ?? StringTable.DecodeAndCache(314, 8662, 32);
		}

		public static string GetString315()
		{
			return StringTable.Cache[315] ?? StringTable.DecodeAndCache(315, 8694, 58);
		}

		public static string GetString316()
		{
			return StringTable.Cache[316] ?? StringTable.DecodeAndCache(316, 8752, 27);
		}

		public static string GetString317()
		{
			return StringTable.Cache[317] ?? StringTable.DecodeAndCache(317, 8779, 52);
		}

		public static string GetString318()
		{
			// A one-byte span at 8831, so entry 319 starts at 8832.
			return StringTable.Cache[318] ?? StringTable.DecodeAndCache(318, 8831, 1);
		}

		public static string GetString319()
		{
			// This span runs 115 bytes from 8832 to 8947.
			return StringTable.Cache[319] ?? StringTable.DecodeAndCache(319, 8832, 115);
		}

		public static string GetString320()
		{
			return StringTable.Cache[320] ?? StringTable.DecodeAndCache(320, 8947, 20);
		}

		public static string GetString321()
		{
			return StringTable.Cache[321] ?? StringTable.DecodeAndCache(321, 8967, 48);
		}

		public static string GetString322()
		{
			return StringTable.Cache[322] ?? StringTable.DecodeAndCache(322, 9015, 50);
		}

		public static string GetString323()
		{
			return StringTable.Cache[323] ?? StringTable.DecodeAndCache(323, 9065, 26);
		}

		public static string GetString324()
		{
			return StringTable.Cache[324] ?? StringTable.DecodeAndCache(324, 9091, 48);
		}

		public static string GetString325()
		{
			return StringTable.Cache[325] ?? StringTable.DecodeAndCache(325, 9139, 5);
		}

		public static string GetString326()
		{
			// This span runs 117 bytes from 9144 to 9261.
			return StringTable.Cache[326] ?? StringTable.DecodeAndCache(326, 9144, 117);
		}

		public static string GetString327()
		{
			return StringTable.Cache[327] ?? StringTable.DecodeAndCache(327, 9261, 16);
		}

		public static string GetString328()
		{
			return StringTable.Cache[328] ?? StringTable.DecodeAndCache(328, 9277, 20);
		}

		public static string GetString329()
		{
			return StringTable.Cache[329] ?? StringTable.DecodeAndCache(329, 9297, 47);
		}

		public static string GetString330()
		{
			return StringTable.Cache[330] ?? StringTable.DecodeAndCache(330, 9344, 46);
		}

		public static string GetString331()
		{
			return StringTable.Cache[331] ?? StringTable.DecodeAndCache(331, 9390, 9);
		}

		public static string GetString332()
		{
			return StringTable.Cache[332] ?? StringTable.DecodeAndCache(332, 9399, 8);
		}

		public static string GetString333()
		{
			return StringTable.Cache[333] ?? StringTable.DecodeAndCache(333, 9407, 11);
		}

		public static string GetString334()
		{
			return StringTable.Cache[334] ?? StringTable.DecodeAndCache(334, 9418, 18);
		}

		public static string GetString335()
		{
			return StringTable.Cache[335] ?? StringTable.DecodeAndCache(335, 9436, 9);
		}

		public static string GetString336()
		{
			// Entries 335 and 336 are both 9 bytes long, at 9436 and 9445.
			return StringTable.Cache[336] ?? StringTable.DecodeAndCache(336, 9445, 9);
		}

		public static string GetString337()
		{
			return StringTable.Cache[337] ?? StringTable.DecodeAndCache(337, 9454, 22);
		}

		public static string GetString338()
		{
			return StringTable.Cache[338] ?? StringTable.DecodeAndCache(338, 9476, 36);
		}

		public static string GetString339()
		{
			return StringTable.Cache[339] ?? StringTable.DecodeAndCache(339, 9512, 56);
		}

		public static string GetString340()
		{
			return StringTable.Cache[340] ?? StringTable.DecodeAndCache(340, 9568, 63);
		}

		public static string GetString341()
		{
			return StringTable.Cache[341] ?? StringTable.DecodeAndCache(341, 9631, 50);
		}

		public static string GetString342()
		{
			return StringTable.Cache[342] ?? StringTable.DecodeAndCache(342, 9681, 29);
		}

		public static string GetString343()
		{
			return StringTable.Cache[343] ?? StringTable.DecodeAndCache(343, 9710, 16);
		}

		public static string GetString344()
		{
			return StringTable.Cache[344] ?? StringTable.DecodeAndCache(344, 9726, 33);
		}

		public static string GetString345()
		{
			return StringTable.Cache[345] ?? StringTable.DecodeAndCache(345, 9759, 23);
		}

		public static string GetString346()
		{
			return StringTable.Cache[346] ?? StringTable.DecodeAndCache(346, 9782, 44);
		}

		public static string GetString347()
		{
			return StringTable.Cache[347] ?? StringTable.DecodeAndCache(347, 9826, 12);
		}

		public static string GetString348()
		{
			// This span runs 115 bytes from 9838 to 9953.
			return StringTable.Cache[348] ?? StringTable.DecodeAndCache(348, 9838, 115);
		}

		public static string GetString349()
		{
			return StringTable.Cache[349] ?? StringTable.DecodeAndCache(349, 9953, 31);
		}

		public static string GetString350()
		{
			return StringTable.Cache[350] ?? StringTable.DecodeAndCache(350, 9984, 14);
		}

		public static string GetString351()
		{
			return StringTable.Cache[351] ?? StringTable.DecodeAndCache(351, 9998, 38);
		}

		public static string GetString352()
		{
			return StringTable.Cache[352] ?? StringTable.DecodeAndCache(352, 10036, 12);
		}

		public static string GetString353()
		{
			return StringTable.Cache[353] ?? StringTable.DecodeAndCache(353, 10048, 12);
		}

		public static string GetString354()
		{
			// This span runs 95 bytes from 10060 to 10155.
			return StringTable.Cache[354] ?? StringTable.DecodeAndCache(354, 10060, 95);
		}

		public static string GetString355()
		{
			return StringTable.Cache[355] ?? StringTable.DecodeAndCache(355, 10155, 36);
		}

		public static string GetString356()
		{
			return StringTable.Cache[356] ?? StringTable.DecodeAndCache(356, 10191, 24);
		}

		public static string GetString357()
		{
			return StringTable.Cache[357] ?? StringTable.DecodeAndCache(357, 10215, 51);
		}

		public static string GetString358()
		{
			return StringTable.Cache[358] ?? StringTable.DecodeAndCache(358, 10266, 34);
		}

		public static string GetString359()
		{
			return StringTable.Cache[359] ?? StringTable.DecodeAndCache(359, 10300, 55);
		}

		public static string GetString360()
		{
			return StringTable.Cache[360] ?? StringTable.DecodeAndCache(360, 10355, 33);
		}

		public static string GetString361()
		{
			return StringTable.Cache[361] ?? StringTable.DecodeAndCache(361, 10388, 54);
		}

		public static string GetString362()
		{
			// Entries 362 and 363 are adjacent four-byte spans at 10442 and 10446.
			return StringTable.Cache[362] ?? StringTable.DecodeAndCache(362, 10442, 4);
		}

		public static string GetString363()
		{
			// Offset 10446 is 10442 + 4. This span ends at 10450, where the 29-byte entry 364
			// starts.
			return StringTable.Cache[363] ?? StringTable.DecodeAndCache(363, 10446, 4);
		}

		public static string GetString364()
		{
			return StringTable.Cache[364] ?? StringTable.DecodeAndCache(364, 10450, 29);
		}

		public static string GetString365()
		{
			return StringTable.Cache[365] ?? StringTable.DecodeAndCache(365, 10479, 14);
		}

		public static string GetString366()
		{
			return StringTable.Cache[366] ?? StringTable.DecodeAndCache(366, 10493, 23);
		}

		public static string GetString367()
		{
			return StringTable.Cache[367] ?? StringTable.DecodeAndCache(367, 10516, 12);
		}

		public static string GetString368()
		{
			// Two bytes at 10528 end at 10530.
			return StringTable.Cache[368] ?? StringTable.DecodeAndCache(368, 10528, 2);
		}

		public static string GetString369()
		{
			return StringTable.Cache[369] ?? StringTable.DecodeAndCache(369, 10530, 13);
		}

		public static string GetString370()
		{
			return StringTable.Cache[370] ?? StringTable.DecodeAndCache(370, 10543, 6);
		}

		public static string GetString371()
		{
			// Two bytes at 10549 end at 10551.
			return StringTable.Cache[371] ?? StringTable.DecodeAndCache(371, 10549, 2);
		}

		public static string GetString372()
		{
			return StringTable.Cache[372] ?? StringTable.DecodeAndCache(372, 10551, 10);
		}

		public static string GetString373()
		{
			return StringTable.Cache[373] ?? StringTable.DecodeAndCache(373, 10561, 6);
		}

		public static string GetString374()
		{
			// Three bytes at 10567 end at 10570, the start of the final entry.
			return StringTable.Cache[374] ?? StringTable.DecodeAndCache(374, 10567, 3);
		}

		public static string GetString375()
		{
			// The final entry: 10570 + 5 = 10575, the smallest EncodedBytes length that lets every
			// getter decode. Slot 375 is the highest index used, which is why Cache needs 376
			// elements. A new entry would take slot 376 and offset 10575.
			return StringTable.Cache[375] ?? StringTable.DecodeAndCache(375, 10570, 5);
		}
	}
}
