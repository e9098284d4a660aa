/*
 * Holds 259 text values packed back to back in one UTF-8 byte array and returns each one on demand
 * through its own numbered getter. The static constructor allocates a 259-slot cache, fills the
 * array, and then rewrites every byte in place by XOR with its own position and the constant 0xAA,
 * so the array holds plain UTF-8 before any getter reads it. Each getter returns its cache slot if
 * the slot is filled. Otherwise it calls Decode with a fixed slot index, byte offset and byte
 * count, and Decode turns that span into a string, stores it in the slot and returns it. The spans
 * tile the array with no gaps and no overlaps: each offset is the previous offset plus the
 * previous count, and the last span ends at 2654, the array length.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Localization
{
	/// <summary>
	/// Every member is static, so one copy of the byte array and one cache serve all callers. No
	/// instance of the class is needed to reach any getter.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	internal class StringTable
	{
		/// <summary>
		/// Holds 2654 bytes. The positions are fixed by the getters' hard-coded offsets, so
		/// inserting, removing or resizing any entry means recomputing the offset of every later
		/// getter. The array holds the stored form only while the static constructor's loop runs.
		/// Afterwards it holds the UTF-8 text that Decode reads.
		/// </summary>
		internal static byte[] EncodedBytes;

		/// <summary>
		/// Holds one slot per getter, indexed 0 to 258, where the slot number always equals the
		/// getter's number. A null slot means that entry has not been read yet. After the first
		/// call, the slot holds the string, and the null-coalescing test in the getter skips Decode
		/// from then on.
		/// </summary>
		internal static string[] StringCache;

		/// <summary>
		/// Slow path shared by every getter. It turns bytes offset through offset+count-1 into a
		/// string and caches it under index. The caller must keep offset+count at or below 2654 and
		/// index at or below 258. Encoding.GetString throws ArgumentOutOfRangeException for a span
		/// past the end, and the array store throws IndexOutOfRangeException for a bad slot. The
		/// count is in bytes, not characters, so a span containing multi-byte UTF-8 sequences
		/// yields a string shorter than count.
		/// </summary>
		private static string Decode(int index, int offset, int count)
		{
			// Reads exactly count bytes from offset. For example, Decode(2, 4, 2) from GetString2
			// reads positions 4 and 5 only. Encoding.UTF8 replaces malformed byte sequences with
			// U+FFFD rather than throwing, so a wrong offset produces garbled text instead of an
			// error.
			string value = Encoding.UTF8.GetString(EncodedBytes, offset, count);
			// Storing before returning is what makes every later call for this index take the
			// cached path. Without this line, each call would rebuild a new string from the array.
			StringCache[index] = value;
			return value;
		}

		public static string GetString0()
		{
			// Offset 0 with count 0 reads no bytes, so this slot receives a zero-length result.
			// Because that result is not null, the ?? test still treats the slot as filled on
			// later calls. The next getter also starts at offset 0, since 0 + 0 = 0.
			return StringCache[0] ?? Decode(0, 0, 0);
		}

		public static string GetString1()
		{
			// Reads positions 0 through 3. GetString2 then starts at offset 4 = 0 + 4, which is
			// the running-sum rule that every later offset follows.
			return StringCache[1] ?? Decode(1, 0, 4);
		}

		public static string GetString2()
		{
			// Reads positions 4 and 5, and GetString3 begins at 4 + 2 = 6. After the constructor's
			// loop, position 4 has been XORed with 4 ^ 0xAA = 174.
			return StringCache[2] ?? Decode(2, 4, 2);
		}

		public static string GetString3()
		{
			return StringCache[3] ?? Decode(3, 6, 4);
		}

		/// <summary>
		/// Returns the nine-byte entry at positions 10 through 18. The result is the same object on
		/// every call after the first, because the cache slot is filled on the first call.
		/// </summary>
		public static string GetString4()
		{
			// Ends at position 10 + 9 - 1 = 18, and GetString5 continues at 19. The first byte
			// here was unmasked with 10 ^ 0xAA = 160.
			return StringCache[4] ?? Decode(4, 10, 9);
		}

		public static string GetString5()
		{
			return StringCache[5] ?? Decode(5, 19, 4);
		}

		public static string GetString6()
		{
			return StringCache[6] ?? Decode(6, 23, 11);
		}

		public static string GetString7()
		{
			return StringCache[7] ?? Decode(7, 34, 7);
		}

		public static string GetString8()
		{
			return StringCache[8] ?? Decode(8, 41, 7);
		}

		public static string GetString9()
		{
			return StringCache[9] ?? Decode(9, 48, 10);
		}

		public static string GetString10()
		{
			return StringCache[10] ?? Decode(10, 58, 12);
		}

		public static string GetString11()
		{
			return StringCache[11] ?? Decode(11, 70, 17);
		}

		public static string GetString12()
		{
			return StringCache[12] ?? Decode(12, 87, 9);
		}

		public static string GetString13()
		{
			return StringCache[13] ?? Decode(13, 96, 11);
		}

		public static string GetString14()
		{
			return StringCache[14] ?? Decode(14, 107, 6);
		}

		public static string GetString15()
		{
			return StringCache[15] ?? Decode(15, 113, 8);
		}

		public static string GetString16()
		{
			return StringCache[16] ?? Decode(16, 121, 12);
		}

		public static string GetString17()
		{
			return StringCache[17] ?? Decode(17, 133, 9);
		}

		public static string GetString18()
		{
			return StringCache[18] ?? Decode(18, 142, 11);
		}

		public static string GetString19()
		{
			return StringCache[19] ?? Decode(19, 153, 8);
		}

		public static string GetString20()
		{
			return StringCache[20] ?? Decode(20, 161, 10);
		}

		public static string GetString21()
		{
			return StringCache[21] ?? Decode(21, 171, 14);
		}

		public static string GetString22()
		{
			return StringCache[22] ?? Decode(22, 185, 16);
		}

		public static string GetString23()
		{
			return StringCache[23] ?? Decode(23, 201, 10);
		}

		public static string GetString24()
		{
			return StringCache[24] ?? Decode(24, 211, 10);
		}

		public static string GetString25()
		{
			return StringCache[25] ?? Decode(25, 221, 11);
		}

		public static string GetString26()
		{
			return StringCache[26] ?? Decode(26, 232, 4);
		}

		public static string GetString27()
		{
			// Covers positions 236 through 249. The next entry, at 250, is the first span that
			// crosses position 256, where the low byte of the position wraps to zero.
			return StringCache[27] ?? Decode(27, 236, 14);
		}

		public static string GetString28()
		{
			// Spans positions 250 through 259, across the 256 boundary. Position 255 was unmasked
			// with 255 ^ 0xAA = 85, and position 256 with 0 ^ 0xAA = 170. This shows that only the
			// low eight bits of the position enter the mask, so the mask pattern repeats every 256
			// bytes.
			return StringCache[28] ?? Decode(28, 250, 10);
		}

		public static string GetString29()
		{
			return StringCache[29] ?? Decode(29, 260, 12);
		}

		public static string GetString30()
		{
			return StringCache[30] ?? Decode(30, 272, 11);
		}

		public static string GetString31()
		{
			return StringCache[31] ?? Decode(31, 283, 6);
		}

		public static string GetString32()
		{
			return StringCache[32] ?? Decode(32, 289, 8);
		}

		public static string GetString33()
		{
			return StringCache[33] ?? Decode(33, 297, 11);
		}

		public static string GetString34()
		{
			return StringCache[34] ?? Decode(34, 308, 4);
		}

		public static string GetString35()
		{
			return StringCache[35] ?? Decode(35, 312, 15);
		}

		public static string GetString36()
		{
			return StringCache[36] ?? Decode(36, 327, 10);
		}

		public static string GetString37()
		{
			return StringCache[37] ?? Decode(37, 337, 5);
		}

		public static string GetString38()
		{
			return StringCache[38] ?? Decode(38, 342, 5);
		}

		public static string GetString39()
		{
			return StringCache[39] ?? Decode(39, 347, 16);
		}

		public static string GetString40()
		{
			// One of the single-byte entries (count 1), at position 363 only. A one-byte span can
			// hold only a single character below U+0080. Its byte was unmasked with (363 & 0xFF) ^
			// 0xAA = 107 ^ 170 = 193.
			return StringCache[40] ?? Decode(40, 363, 1);
		}

		public static string GetString41()
		{
			// Starts right after the single byte at 363, so 363 + 1 = 364, and runs 15 bytes to
			// position 378. GetString42 is another one-byte entry at 379.
			return StringCache[41] ?? Decode(41, 364, 15);
		}

		public static string GetString42()
		{
			return StringCache[42] ?? Decode(42, 379, 1);
		}

		public static string GetString43()
		{
			return StringCache[43] ?? Decode(43, 380, 13);
		}

		public static string GetString44()
		{
			return StringCache[44] ?? Decode(44, 393, 2);
		}

		public static string GetString45()
		{
			return StringCache[45] ?? Decode(45, 395, 4);
		}

		public static string GetString46()
		{
			return StringCache[46] ?? Decode(46, 399, 4);
		}

		public static string GetString47()
		{
			return StringCache[47] ?? Decode(47, 403, 8);
		}

		public static string GetString48()
		{
			return StringCache[48] ?? Decode(48, 411, 1);
		}

		public static string GetString49()
		{
			// A 23-byte span covering positions 412 through 434. Its end plus one, 435, is where
			// GetString50 begins.
			return StringCache[49] ?? Decode(49, 412, 23);
		}

		public static string GetString50()
		{
			// The second-longest span, 32 bytes over positions 435 through 466. Its first byte was
			// unmasked with (435 & 0xFF) ^ 0xAA = 179 ^ 170 = 25.
			return StringCache[50] ?? Decode(50, 435, 32);
		}

		public static string GetString51()
		{
			return StringCache[51] ?? Decode(51, 467, 2);
		}

		public static string GetString52()
		{
			return StringCache[52] ?? Decode(52, 469, 13);
		}

		public static string GetString53()
		{
			return StringCache[53] ?? Decode(53, 482, 14);
		}

		public static string GetString54()
		{
			return StringCache[54] ?? Decode(54, 496, 8);
		}

		public static string GetString55()
		{
			return StringCache[55] ?? Decode(55, 504, 4);
		}

		public static string GetString56()
		{
			return StringCache[56] ?? Decode(56, 508, 5);
		}

		public static string GetString57()
		{
			return StringCache[57] ?? Decode(57, 513, 6);
		}

		public static string GetString58()
		{
			return StringCache[58] ?? Decode(58, 519, 4);
		}

		public static string GetString59()
		{
			return StringCache[59] ?? Decode(59, 523, 4);
		}

		public static string GetString60()
		{
			return StringCache[60] ?? Decode(60, 527, 8);
		}

		public static string GetString61()
		{
			return StringCache[61] ?? Decode(61, 535, 6);
		}

		public static string GetString62()
		{
			return StringCache[62] ?? Decode(62, 541, 4);
		}

		public static string GetString63()
		{
			return StringCache[63] ?? Decode(63, 545, 6);
		}

		public static string GetString64()
		{
			return StringCache[64] ?? Decode(64, 551, 5);
		}

		public static string GetString65()
		{
			return StringCache[65] ?? Decode(65, 556, 14);
		}

		public static string GetString66()
		{
			return StringCache[66] ?? Decode(66, 570, 14);
		}

		public static string GetString67()
		{
			return StringCache[67] ?? Decode(67, 584, 11);
		}

		public static string GetString68()
		{
			return StringCache[68] ?? Decode(68, 595, 5);
		}

		public static string GetString69()
		{
			return StringCache[69] ?? Decode(69, 600, 6);
		}

		public static string GetString70()
		{
			return StringCache[70] ?? Decode(70, 606, 7);
		}

		public static string GetString71()
		{
			return StringCache[71] ?? Decode(71, 613, 15);
		}

		public static string GetString72()
		{
			return StringCache[72] ?? Decode(72, 628, 10);
		}

		public static string GetString73()
		{
			return StringCache[73] ?? Decode(73, 638, 8);
		}

		public static string GetString74()
		{
			return StringCache[74] ?? Decode(74, 646, 18);
		}

		public static string GetString75()
		{
			return StringCache[75] ?? Decode(75, 664, 21);
		}

		public static string GetString76()
		{
			return StringCache[76] ?? Decode(76, 685, 18);
		}

		public static string GetString77()
		{
			// Single-byte entry at position 703. Entries 77, 79 and 82 are all one byte long, with
			// four-byte entries between them, so their offsets advance 703, 704, 708, 709, 713,
			// 717.
			return StringCache[77] ?? Decode(77, 703, 1);
		}

		public static string GetString78()
		{
			return StringCache[78] ?? Decode(78, 704, 4);
		}

		public static string GetString79()
		{
			return StringCache[79] ?? Decode(79, 708, 1);
		}

		public static string GetString80()
		{
			return StringCache[80] ?? Decode(80, 709, 4);
		}

		public static string GetString81()
		{
			return StringCache[81] ?? Decode(81, 713, 4);
		}

		public static string GetString82()
		{
			return StringCache[82] ?? Decode(82, 717, 1);
		}

		public static string GetString83()
		{
			// Follows the one-byte entry at 717 with 19 bytes from 718 through 736. GetString84
			// picks up at 737.
			return StringCache[83] ?? Decode(83, 718, 19);
		}

		public static string GetString84()
		{
			return StringCache[84] ?? Decode(84, 737, 20);
		}

		public static string GetString85()
		{
			return StringCache[85] ?? Decode(85, 757, 11);
		}

		public static string GetString86()
		{
			return StringCache[86] ?? Decode(86, 768, 7);
		}

		public static string GetString87()
		{
			return StringCache[87] ?? Decode(87, 775, 8);
		}

		public static string GetString88()
		{
			return StringCache[88] ?? Decode(88, 783, 12);
		}

		public static string GetString89()
		{
			return StringCache[89] ?? Decode(89, 795, 11);
		}

		public static string GetString90()
		{
			return StringCache[90] ?? Decode(90, 806, 17);
		}

		public static string GetString91()
		{
			return StringCache[91] ?? Decode(91, 823, 18);
		}

		public static string GetString92()
		{
			return StringCache[92] ?? Decode(92, 841, 2);
		}

		public static string GetString93()
		{
			return StringCache[93] ?? Decode(93, 843, 7);
		}

		public static string GetString94()
		{
			return StringCache[94] ?? Decode(94, 850, 9);
		}

		public static string GetString95()
		{
			return StringCache[95] ?? Decode(95, 859, 10);
		}

		public static string GetString96()
		{
			return StringCache[96] ?? Decode(96, 869, 15);
		}

		public static string GetString97()
		{
			return StringCache[97] ?? Decode(97, 884, 10);
		}

		public static string GetString98()
		{
			return StringCache[98] ?? Decode(98, 894, 11);
		}

		public static string GetString99()
		{
			return StringCache[99] ?? Decode(99, 905, 10);
		}

		public static string GetString100()
		{
			return StringCache[100] ?? Decode(100, 915, 8);
		}

		public static string GetString101()
		{
			return StringCache[101] ?? Decode(101, 923, 9);
		}

		public static string GetString102()
		{
			return StringCache[102] ?? Decode(102, 932, 8);
		}

		public static string GetString103()
		{
			return StringCache[103] ?? Decode(103, 940, 11);
		}

		public static string GetString104()
		{
			return StringCache[104] ?? Decode(104, 951, 15);
		}

		public static string GetString105()
		{
			return StringCache[105] ?? Decode(105, 966, 11);
		}

		public static string GetString106()
		{
			return StringCache[106] ?? Decode(106, 977, 2);
		}

		public static string GetString107()
		{
			return StringCache[107] ?? Decode(107, 979, 4);
		}

		public static string GetString108()
		{
			return StringCache[108] ?? Decode(108, 983, 7);
		}

		public static string GetString109()
		{
			return StringCache[109] ?? Decode(109, 990, 4);
		}

		public static string GetString110()
		{
			return StringCache[110] ?? Decode(110, 994, 11);
		}

		public static string GetString111()
		{
			return StringCache[111] ?? Decode(111, 1005, 9);
		}

		public static string GetString112()
		{
			return StringCache[112] ?? Decode(112, 1014, 4);
		}

		public static string GetString113()
		{
			return StringCache[113] ?? Decode(113, 1018, 6);
		}

		public static string GetString114()
		{
			// Starts at position 1024, a multiple of 256, so the mask on its first byte is back to
			// 0 ^ 0xAA = 170, the same mask as positions 0, 256, 512 and 768.
			return StringCache[114] ?? Decode(114, 1024, 10);
		}

		public static string GetString115()
		{
			return StringCache[115] ?? Decode(115, 1034, 12);
		}

		public static string GetString116()
		{
			return StringCache[116] ?? Decode(116, 1046, 10);
		}

		public static string GetString117()
		{
			return StringCache[117] ?? Decode(117, 1056, 11);
		}

		public static string GetString118()
		{
			return StringCache[118] ?? Decode(118, 1067, 6);
		}

		public static string GetString119()
		{
			return StringCache[119] ?? Decode(119, 1073, 15);
		}

		public static string GetString120()
		{
			return StringCache[120] ?? Decode(120, 1088, 12);
		}

		public static string GetString121()
		{
			return StringCache[121] ?? Decode(121, 1100, 9);
		}

		public static string GetString122()
		{
			return StringCache[122] ?? Decode(122, 1109, 12);
		}

		public static string GetString123()
		{
			return StringCache[123] ?? Decode(123, 1121, 12);
		}

		public static string GetString124()
		{
			return StringCache[124] ?? Decode(124, 1133, 8);
		}

		public static string GetString125()
		{
			return StringCache[125] ?? Decode(125, 1141, 11);
		}

		public static string GetString126()
		{
			return StringCache[126] ?? Decode(126, 1152, 10);
		}

		public static string GetString127()
		{
			return StringCache[127] ?? Decode(127, 1162, 15);
		}

		public static string GetString128()
		{
			return StringCache[128] ?? Decode(128, 1177, 8);
		}

		public static string GetString129()
		{
			return StringCache[129] ?? Decode(129, 1185, 4);
		}

		public static string GetString130()
		{
			return StringCache[130] ?? Decode(130, 1189, 5);
		}

		public static string GetString131()
		{
			return StringCache[131] ?? Decode(131, 1194, 11);
		}

		public static string GetString132()
		{
			return StringCache[132] ?? Decode(132, 1205, 11);
		}

		public static string GetString133()
		{
			return StringCache[133] ?? Decode(133, 1216, 7);
		}

		public static string GetString134()
		{
			return StringCache[134] ?? Decode(134, 1223, 8);
		}

		public static string GetString135()
		{
			// Seven bytes at 1231 through 1237, followed by another seven-byte entry at 1238. The
			// offsets stay contiguous even when neighbouring counts repeat.
			return StringCache[135] ?? Decode(135, 1231, 7);
		}

		public static string GetString136()
		{
			return StringCache[136] ?? Decode(136, 1238, 7);
		}

		public static string GetString137()
		{
			return StringCache[137] ?? Decode(137, 1245, 8);
		}

		public static string GetString138()
		{
			return StringCache[138] ?? Decode(138, 1253, 7);
		}

		public static string GetString139()
		{
			return StringCache[139] ?? Decode(139, 1260, 9);
		}

		public static string GetString140()
		{
			return StringCache[140] ?? Decode(140, 1269, 9);
		}

		public static string GetString141()
		{
			return StringCache[141] ?? Decode(141, 1278, 7);
		}

		public static string GetString142()
		{
			return StringCache[142] ?? Decode(142, 1285, 9);
		}

		public static string GetString143()
		{
			return StringCache[143] ?? Decode(143, 1294, 3);
		}

		public static string GetString144()
		{
			// A two-byte span at positions 1297 and 1298, between a three-byte and a nine-byte
			// entry (1294 + 3 = 1297, and 1297 + 2 = 1299).
			return StringCache[144] ?? Decode(144, 1297, 2);
		}

		public static string GetString145()
		{
			return StringCache[145] ?? Decode(145, 1299, 9);
		}

		public static string GetString146()
		{
			return StringCache[146] ?? Decode(146, 1308, 11);
		}

		public static string GetString147()
		{
			return StringCache[147] ?? Decode(147, 1319, 9);
		}

		public static string GetString148()
		{
			return StringCache[148] ?? Decode(148, 1328, 12);
		}

		public static string GetString149()
		{
			return StringCache[149] ?? Decode(149, 1340, 3);
		}

		public static string GetString150()
		{
			return StringCache[150] ?? Decode(150, 1343, 7);
		}

		public static string GetString151()
		{
			return StringCache[151] ?? Decode(151, 1350, 10);
		}

		public static string GetString152()
		{
			return StringCache[152] ?? Decode(152, 1360, 10);
		}

		public static string GetString153()
		{
			return StringCache[153] ?? Decode(153, 1370, 9);
		}

		public static string GetString154()
		{
			return StringCache[154] ?? Decode(154, 1379, 10);
		}

		public static string GetString155()
		{
			return StringCache[155] ?? Decode(155, 1389, 6);
		}

		public static string GetString156()
		{
			return StringCache[156] ?? Decode(156, 1395, 6);
		}

		public static string GetString157()
		{
			return StringCache[157] ?? Decode(157, 1401, 12);
		}

		public static string GetString158()
		{
			return StringCache[158] ?? Decode(158, 1413, 10);
		}

		public static string GetString159()
		{
			return StringCache[159] ?? Decode(159, 1423, 12);
		}

		public static string GetString160()
		{
			return StringCache[160] ?? Decode(160, 1435, 5);
		}

		public static string GetString161()
		{
			return StringCache[161] ?? Decode(161, 1440, 6);
		}

		public static string GetString162()
		{
			return StringCache[162] ?? Decode(162, 1446, 9);
		}

		public static string GetString163()
		{
			return StringCache[163] ?? Decode(163, 1455, 10);
		}

		public static string GetString164()
		{
			return StringCache[164] ?? Decode(164, 1465, 9);
		}

		public static string GetString165()
		{
			return StringCache[165] ?? Decode(165, 1474, 17);
		}

		public static string GetString166()
		{
			return StringCache[166] ?? Decode(166, 1491, 4);
		}

		public static string GetString167()
		{
			return StringCache[167] ?? Decode(167, 1495, 8);
		}

		public static string GetString168()
		{
			return StringCache[168] ?? Decode(168, 1503, 5);
		}

		public static string GetString169()
		{
			return StringCache[169] ?? Decode(169, 1508, 5);
		}

		public static string GetString170()
		{
			return StringCache[170] ?? Decode(170, 1513, 5);
		}

		public static string GetString171()
		{
			return StringCache[171] ?? Decode(171, 1518, 7);
		}

		public static string GetString172()
		{
			return StringCache[172] ?? Decode(172, 1525, 7);
		}

		public static string GetString173()
		{
			return StringCache[173] ?? Decode(173, 1532, 6);
		}

		public static string GetString174()
		{
			return StringCache[174] ?? Decode(174, 1538, 8);
		}

		public static string GetString175()
		{
			return StringCache[175] ?? Decode(175, 1546, 6);
		}

		public static string GetString176()
		{
			// A 20-byte span covering 1552 through 1571. The entries from here through
			// GetString182 are mostly between 14 and 20 bytes long.
			return StringCache[176] ?? Decode(176, 1552, 20);
		}

		public static string GetString177()
		{
			return StringCache[177] ?? Decode(177, 1572, 14);
		}

		public static string GetString178()
		{
			return StringCache[178] ?? Decode(178, 1586, 18);
		}

		public static string GetString179()
		{
			return StringCache[179] ?? Decode(179, 1604, 20);
		}

		public static string GetString180()
		{
			return StringCache[180] ?? Decode(180, 1624, 14);
		}

		public static string GetString181()
		{
			return StringCache[181] ?? Decode(181, 1638, 19);
		}

		public static string GetString182()
		{
			return StringCache[182] ?? Decode(182, 1657, 18);
		}

		public static string GetString183()
		{
			return StringCache[183] ?? Decode(183, 1675, 6);
		}

		public static string GetString184()
		{
			return StringCache[184] ?? Decode(184, 1681, 10);
		}

		public static string GetString185()
		{
			return StringCache[185] ?? Decode(185, 1691, 10);
		}

		public static string GetString186()
		{
			return StringCache[186] ?? Decode(186, 1701, 10);
		}

		public static string GetString187()
		{
			return StringCache[187] ?? Decode(187, 1711, 11);
		}

		public static string GetString188()
		{
			return StringCache[188] ?? Decode(188, 1722, 9);
		}

		public static string GetString189()
		{
			return StringCache[189] ?? Decode(189, 1731, 8);
		}

		public static string GetString190()
		{
			return StringCache[190] ?? Decode(190, 1739, 13);
		}

		public static string GetString191()
		{
			return StringCache[191] ?? Decode(191, 1752, 11);
		}

		public static string GetString192()
		{
			return StringCache[192] ?? Decode(192, 1763, 10);
		}

		public static string GetString193()
		{
			return StringCache[193] ?? Decode(193, 1773, 19);
		}

		public static string GetString194()
		{
			return StringCache[194] ?? Decode(194, 1792, 13);
		}

		public static string GetString195()
		{
			return StringCache[195] ?? Decode(195, 1805, 20);
		}

		public static string GetString196()
		{
			return StringCache[196] ?? Decode(196, 1825, 14);
		}

		public static string GetString197()
		{
			// 24 bytes at positions 1839 through 1862. This is one of the longer entries, tied
			// with GetString200 and GetString225.
			return StringCache[197] ?? Decode(197, 1839, 24);
		}

		public static string GetString198()
		{
			return StringCache[198] ?? Decode(198, 1863, 22);
		}

		public static string GetString199()
		{
			return StringCache[199] ?? Decode(199, 1885, 22);
		}

		public static string GetString200()
		{
			return StringCache[200] ?? Decode(200, 1907, 24);
		}

		public static string GetString201()
		{
			return StringCache[201] ?? Decode(201, 1931, 20);
		}

		public static string GetString202()
		{
			return StringCache[202] ?? Decode(202, 1951, 5);
		}

		public static string GetString203()
		{
			return StringCache[203] ?? Decode(203, 1956, 10);
		}

		public static string GetString204()
		{
			return StringCache[204] ?? Decode(204, 1966, 8);
		}

		public static string GetString205()
		{
			return StringCache[205] ?? Decode(205, 1974, 3);
		}

		public static string GetString206()
		{
			return StringCache[206] ?? Decode(206, 1977, 5);
		}

		public static string GetString207()
		{
			return StringCache[207] ?? Decode(207, 1982, 7);
		}

		public static string GetString208()
		{
			return StringCache[208] ?? Decode(208, 1989, 11);
		}

		public static string GetString209()
		{
			return StringCache[209] ?? Decode(209, 2000, 8);
		}

		public static string GetString210()
		{
			return StringCache[210] ?? Decode(210, 2008, 10);
		}

		public static string GetString211()
		{
			return StringCache[211] ?? Decode(211, 2018, 7);
		}

		public static string GetString212()
		{
			return StringCache[212] ?? Decode(212, 2025, 13);
		}

		public static string GetString213()
		{
			return StringCache[213] ?? Decode(213, 2038, 10);
		}

		public static string GetString214()
		{
			// Starts at 2048, another multiple of 256, so its first byte was unmasked with 170.
			// The span runs through position 2057.
			return StringCache[214] ?? Decode(214, 2048, 10);
		}

		public static string GetString215()
		{
			return StringCache[215] ?? Decode(215, 2058, 7);
		}

		public static string GetString216()
		{
			return StringCache[216] ?? Decode(216, 2065, 22);
		}

		public static string GetString217()
		{
			return StringCache[217] ?? Decode(217, 2087, 26);
		}

		public static string GetString218()
		{
			// The longest span in the table, 33 bytes from 2113 through 2145. Its first byte was
			// unmasked with (2113 & 0xFF) ^ 0xAA = 65 ^ 170 = 235.
			return StringCache[218] ?? Decode(218, 2113, 33);
		}

		public static string GetString219()
		{
			// Begins at 2113 + 33 = 2146 and covers 16 bytes, ending at position 2161.
			return StringCache[219] ?? Decode(219, 2146, 16);
		}

		public static string GetString220()
		{
			return StringCache[220] ?? Decode(220, 2162, 8);
		}

		public static string GetString221()
		{
			return StringCache[221] ?? Decode(221, 2170, 9);
		}

		public static string GetString222()
		{
			return StringCache[222] ?? Decode(222, 2179, 23);
		}

		public static string GetString223()
		{
			return StringCache[223] ?? Decode(223, 2202, 16);
		}

		public static string GetString224()
		{
			return StringCache[224] ?? Decode(224, 2218, 19);
		}

		public static string GetString225()
		{
			return StringCache[225] ?? Decode(225, 2237, 24);
		}

		public static string GetString226()
		{
			return StringCache[226] ?? Decode(226, 2261, 17);
		}

		public static string GetString227()
		{
			return StringCache[227] ?? Decode(227, 2278, 5);
		}

		public static string GetString228()
		{
			return StringCache[228] ?? Decode(228, 2283, 15);
		}

		public static string GetString229()
		{
			return StringCache[229] ?? Decode(229, 2298, 13);
		}

		public static string GetString230()
		{
			return StringCache[230] ?? Decode(230, 2311, 16);
		}

		public static string GetString231()
		{
			return StringCache[231] ?? Decode(231, 2327, 14);
		}

		public static string GetString232()
		{
			return StringCache[232] ?? Decode(232, 2341, 18);
		}

		public static string GetString233()
		{
			return StringCache[233] ?? Decode(233, 2359, 16);
		}

		public static string GetString234()
		{
			return StringCache[234] ?? Decode(234, 2375, 17);
		}

		public static string GetString235()
		{
			return StringCache[235] ?? Decode(235, 2392, 15);
		}

		public static string GetString236()
		{
			return StringCache[236] ?? Decode(236, 2407, 15);
		}

		public static string GetString237()
		{
			return StringCache[237] ?? Decode(237, 2422, 13);
		}

		public static string GetString238()
		{
			return StringCache[238] ?? Decode(238, 2435, 17);
		}

		public static string GetString239()
		{
			return StringCache[239] ?? Decode(239, 2452, 15);
		}

		public static string GetString240()
		{
			return StringCache[240] ?? Decode(240, 2467, 15);
		}

		public static string GetString241()
		{
			return StringCache[241] ?? Decode(241, 2482, 13);
		}

		public static string GetString242()
		{
			return StringCache[242] ?? Decode(242, 2495, 9);
		}

		public static string GetString243()
		{
			return StringCache[243] ?? Decode(243, 2504, 10);
		}

		public static string GetString244()
		{
			return StringCache[244] ?? Decode(244, 2514, 11);
		}

		public static string GetString245()
		{
			return StringCache[245] ?? Decode(245, 2525, 8);
		}

		public static string GetString246()
		{
			return StringCache[246] ?? Decode(246, 2533, 11);
		}

		public static string GetString247()
		{
			return StringCache[247] ?? Decode(247, 2544, 10);
		}

		public static string GetString248()
		{
			return StringCache[248] ?? Decode(248, 2554, 10);
		}

		public static string GetString249()
		{
			return StringCache[249] ?? Decode(249, 2564, 9);
		}

		public static string GetString250()
		{
			// Eight bytes at 2573 through 2580. The entries near the end of the table are short,
			// mostly between 6 and 14 bytes.
			return StringCache[250] ?? Decode(250, 2573, 8);
		}

		public static string GetString251()
		{
			return StringCache[251] ?? Decode(251, 2581, 8);
		}

		public static string GetString252()
		{
			return StringCache[252] ?? Decode(252, 2589, 6);
		}

		public static string GetString253()
		{
			return StringCache[253] ?? Decode(253, 2595, 8);
		}

		public static string GetString254()
		{
			return StringCache[254] ?? Decode(254, 2603, 14);
		}

		public static string GetString255()
		{
			return StringCache[255] ?? Decode(255, 2617, 9);
		}

		public static string GetString256()
		{
			return StringCache[256] ?? Decode(256, 2626, 9);
		}

		public static string GetString257()
		{
			return StringCache[257] ?? Decode(257, 2635, 9);
		}

		/// <summary>
		/// Highest-numbered getter. Its slot, 258, is the last index in the 259-slot cache.
		/// </summary>
		public static string GetString258()
		{
			// The final span covers positions 2644 through 2653, and 2644 + 10 = 2654 is exactly
			// the array length. Appending an entry means growing both the array and the cache,
			// then starting the new getter's offset at 2654.
			return StringCache[258] ?? Decode(258, 2644, 10);
		}

		/// <summary>
		/// The runtime runs this once, before the first access to any static member, and every
		/// getter's first action reads StringCache. So no getter can observe the array before it is
		/// unmasked or the cache before it is allocated. If this constructor throws, each later use
		/// of the type raises TypeInitializationException.
		/// </summary>
		static StringTable()
		{
			// The size 259 matches the getters GetString0 through GetString258 one for one. A
			// getter numbered 259 or higher would throw IndexOutOfRangeException on its first read
			// of the cache.
			StringCache = new string[259];
			// The declared length 2654 must equal the number of listed values, which the compiler
			// enforces. It must also equal the end of the last span: 2644 + 10.
			EncodedBytes = new byte[2654]
			{
				154, 155, 152, 153, 131, 158, 235, 248, 235, 231,
				240, 192, 200, 194, 200, 241, 195, 203, 221, 247, 223, 210,
				217, 249, 215, 192, 211, 195, 223, 199, 192, 220, 229, 229,
				201, 237, 234, 253, 233, 254, 241, 192, 239, 239, 242, 230,
				231, 241, 217, 233, 253, 248, 234, 250, 216, 252, 230, 246,
				220, 240, 229, 227, 217, 250, 142, 130, 142, 128, 139, 139,
				160, 140, 145, 151, 163, 142, 139, 138, 145, 139, 147, 152,
				153, 141, 151, 144, 146, 185, 147, 135, 145, 129, 158, 152,
				154, 144, 154, 130, 142, 141, 175, 187, 173, 139, 171, 175,
				165, 141, 169, 164, 175, 160, 190, 152, 185, 173, 187, 184,
				179, 175, 171, 135, 181, 188, 166, 135, 181, 166, 89, 104,
				71, 77, 75, 110, 79, 78, 77, 86, 78, 85, 111, 99, 104, 68,
				73, 79, 106, 92, 93, 90, 85, 75, 87, 127, 81, 66, 66, 100,
				81, 91, 110, 95, 127, 102, 72, 102, 127, 101, 73, 102, 121, 68,
				104, 100, 118, 124, 106, 111, 113, 118, 112, 75, 101, 109, 119, 70,
				126, 112, 98, 99, 113, 123, 14, 14, 12, 58, 26, 14, 24, 24,
				17, 57, 15, 15, 3, 40, 2, 3, 9, 30, 12, 47, 17, 22,
				31, 24, 34, 27, 31, 31, 19, 37, 27, 24, 24, 46, 62, 32,
				61, 38, 35, 35, 22, 58, 48, 36, 18, 46, 41, 32, 13, 50,
				54, 61, 49, 40, 27, 8, 27, 23, 17, 50, 34, 62, 59, 59,
				231, 202, 219, 194, 249, 192, 222, 198, 238, 202, 211, 213, 225, 242,
				237, 225, 234, 201, 215, 218, 219, 204, 207, 249, 211, 199, 213, 226,
				194, 214, 192, 192, 249, 219, 250, 224, 225, 253, 229, 249, 251, 211,
				225, 239, 227, 235, 215, 234, 239, 233, 251, 252, 211, 250, 241, 242,
				215, 253, 243, 227, 239, 231, 224, 252, 133, 133, 163, 140, 151, 166,
				168, 169, 131, 151, 129, 141, 137, 132, 143, 172, 190, 190, 150, 141,
				183, 155, 170, 173, 188, 186, 180, 181, 147, 132, 128, 156, 164, 170,
				188, 160, 161, 161, 188, 172, 182, 171, 241, 237, 178, 162, 169, 181,
				133, 181, 189, 174, 129, 186, 166, 243, 182, 178, 164, 225, 162, 178,
				185, 165, 117, 89, 73, 68, 88, 1, 72, 76, 86, 123, 18, 16,
				18, 22, 97, 97, 120, 15, 10, 9, 14, 15, 12, 13, 2, 3,
				0, 105, 106, 116, 65, 70, 126, 100, 101, 93, 107, 119, 120, 65,
				99, 109, 103, 116, 103, 96, 97, 43, 98, 118, 116, 54, 93, 106,
				111, 105, 125, 126, 92, 112, 120, 112, 97, 116, 13, 14, 27, 70,
				62, 14, 30, 12, 15, 55, 5, 25, 18, 60, 36, 44, 62, 70,
				95, 94, 35, 57, 21, 15, 1, 7, 60, 16, 24, 16, 1, 20,
				45, 46, 27, 44, 45, 32, 34, 41, 14, 34, 46, 38, 51, 38,
				35, 32, 22, 58, 54, 62, 43, 62, 59, 56, 19, 33, 53, 48,
				6, 56, 61, 59, 222, 228, 221, 221, 222, 218, 216, 248, 209, 198,
				210, 229, 201, 200, 214, 227, 207, 213, 219, 205, 215, 208, 210, 254,
				211, 222, 213, 195, 215, 228, 223, 208, 238, 192, 237, 240, 254, 238,
				232, 202, 240, 236, 245, 241, 199, 242, 240, 237, 245, 233, 241, 237,
				231, 211, 249, 235, 247, 255, 192, 254, 255, 249, 224, 220, 132, 143,
				141, 145, 160, 142, 129, 136, 164, 134, 129, 149, 147, 149, 129, 171,
				155, 150, 157, 184, 140, 154, 157, 142, 162, 156, 153, 159, 130, 132,
				187, 128, 190, 187, 189, 189, 189, 140, 185, 190, 182, 172, 173, 135,
				179, 169, 167, 177, 179, 180, 182, 170, 142, 176, 181, 179, 166, 154,
				190, 181, 179, 175, 153, 180, 82, 104, 71, 92, 64, 91, 124, 105,
				119, 112, 17, 96, 8, 68, 72, 86, 106, 82, 94, 122, 82, 94,
				79, 78, 98, 119, 101, 98, 7, 117, 107, 99, 56, 37, 107, 101,
				125, 95, 101, 107, 65, 111, 97, 114, 117, 87, 64, 80, 73, 42,
				90, 55, 125, 115, 111, 77, 123, 117, 83, 125, 119, 100, 103, 53,
				74, 42, 72, 65, 71, 79, 46, 77, 74, 67, 35, 65, 78, 103,
				48, 0, 23, 11, 39, 44, 16, 30, 8, 9, 23, 29, 20, 20,
				18, 89, 16, 20, 62, 14, 48, 57, 33, 61, 56, 14, 45, 45,
				46, 36, 37, 51, 45, 42, 52, 117, 60, 56, 42, 30, 63, 62,
				61, 38, 62, 37, 17, 2, 29, 17, 250, 202, 198, 204, 194, 230,
				232, 255, 241, 224, 244, 206, 205, 194, 202, 236, 201, 233, 221, 222,
				215, 204, 200, 216, 192, 214, 212, 248, 197, 244, 219, 219, 228, 238,
				235, 253, 235, 235, 192, 228, 225, 230, 238, 242, 227, 194, 252, 245,
				243, 233, 249, 237, 247, 240, 242, 209, 243, 224, 228, 194, 226, 246,
				224, 224, 153, 175, 137, 157, 139, 187, 133, 128, 135, 170, 164, 165,
				131, 147, 133, 140, 150, 136, 168, 152, 144, 154, 144, 179, 147, 158,
				149, 176, 149, 148, 155, 128, 164, 191, 134, 188, 163, 142, 175, 185,
				171, 181, 169, 181, 191, 139, 171, 162, 137, 178, 162, 188, 151, 187,
				185, 179, 166, 186, 182, 184, 179, 165, 144, 188, 89, 91, 68, 72,
				87, 123, 73, 85, 86, 96, 65, 85, 67, 64, 75, 87, 67, 114,
				124, 106, 91, 73, 89, 79, 91, 71, 73, 116, 64, 82, 90, 65,
				73, 100, 108, 108, 91, 124, 105, 127, 76, 98, 109, 100, 83, 116,
				97, 119, 89, 116, 117, 116, 123, 113, 104, 72, 97, 118, 98, 85,
				115, 100, 119, 103, 3, 27, 28, 0, 1, 1, 59, 2, 16, 8,
				19, 21, 7, 19, 13, 10, 20, 118, 114, 55, 17, 17, 25, 51,
				29, 83, 32, 29, 23, 25, 57, 48, 3, 15, 24, 33, 33, 33,
				41, 3, 55, 46, 34, 36, 52, 14, 20, 4, 62, 63, 42, 60,
				45, 44, 12, 50, 32, 39, 5, 34, 51, 1, 4, 27, 238, 202,
				220, 200, 254, 195, 205, 195, 235, 231, 228, 192, 210, 198, 244, 201,
				219, 213, 246, 216, 211, 218, 239, 212, 223, 195, 220, 212, 248, 214,
				217, 208, 206, 234, 252, 232, 222, 227, 237, 227, 207, 226, 248, 210,
				203, 212, 201, 228, 226, 203, 249, 247, 251, 243, 223, 248, 254, 255,
				229, 253, 247, 229, 221, 209, 169, 132, 134, 135, 139, 140, 152, 132,
				141, 141, 169, 165, 182, 134, 138, 128, 150, 188, 173, 176, 186, 182,
				146, 158, 158, 134, 148, 148, 146, 179, 149, 129, 171, 130, 166, 170,
				162, 186, 168, 168, 166, 151, 165, 185, 178, 151, 171, 169, 182, 137,
				185, 173, 187, 158, 191, 182, 133, 178, 185, 165, 130, 190, 185, 176,
				120, 78, 92, 91, 87, 108, 67, 88, 76, 87, 99, 78, 75, 87,
				69, 87, 95, 116, 72, 92, 76, 94, 72, 82, 64, 119, 81, 69,
				87, 103, 88, 84, 100, 111, 105, 125, 111, 89, 109, 97, 119, 102,
				80, 96, 104, 98, 104, 81, 99, 107, 125, 80, 90, 79, 85, 91,
				86, 82, 68, 80, 80, 94, 88, 80, 33, 14, 17, 58, 7, 21,
				9, 43, 11, 15, 5, 47, 7, 10, 1, 34, 8, 20, 13, 9,
				55, 59, 42, 24, 0, 0, 25, 30, 24, 60, 17, 12, 28, 42,
				36, 60, 43, 10, 58, 40, 44, 55, 9, 5, 3, 49, 33, 43,
				46, 31, 57, 45, 59, 26, 42, 56, 60, 39, 4, 56, 59, 50,
				21, 39, 207, 202, 230, 220, 195, 234, 218, 200, 204, 215, 238, 192,
				203, 194, 253, 192, 201, 245, 215, 241, 209, 211, 213, 217, 211, 202,
				249, 213, 254, 216, 216, 220, 238, 234, 241, 205, 239, 251, 233, 223,
				231, 224, 245, 243, 245, 238, 242, 224, 213, 235, 253, 235, 255, 235,
				243, 239, 213, 198, 217, 213, 221, 242, 237, 214, 139, 155, 156, 128,
				129, 129, 163, 157, 135, 145, 129, 149, 137, 149, 173, 161, 174, 158,
				149, 137, 146, 158, 136, 152, 187, 183, 184, 152, 133, 131, 155, 135,
				179, 130, 140, 136, 173, 187, 165, 187, 171, 183, 185, 136, 130, 139,
				173, 171, 177, 146, 156, 159, 183, 179, 185, 148, 150, 135, 185, 188,
				179, 128, 189, 187, 78, 68, 95, 96, 106, 120, 67, 95, 73, 111,
				73, 82, 82, 110, 96, 114, 85, 73, 83, 120, 93, 75, 85, 82,
				92, 122, 116, 116, 88, 67, 125, 113, 95, 120, 109, 123, 71, 75,
				68, 98, 110, 106, 100, 96, 127, 78, 64, 86, 121, 115, 125, 125,
				107, 115, 121, 84, 86, 70, 99, 116, 100, 80, 102, 101, 35, 47,
				61, 26, 11, 29, 43, 31, 18, 51, 14, 13, 39, 4, 7, 17,
				9, 50, 28, 58, 23, 11, 5, 45, 19, 0, 3, 6, 25, 5,
				16, 37, 34, 36, 38, 44, 0, 32, 56, 40, 49, 16, 52, 32,
				50, 34, 30, 44, 42, 24, 55, 61, 59, 29, 41, 52, 62, 39,
				25, 63, 23, 52, 32, 60, 220, 206, 235, 193, 203, 204, 199, 254,
				215, 206, 236, 192, 200, 192, 237, 225, 254, 222, 222, 216, 203, 211,
				200, 237, 211, 221, 213, 221, 224, 222, 209, 194, 239, 249, 193, 205,
				198, 230, 232, 232, 203, 237, 244, 243, 233, 215, 229, 226, 255, 232,
				221, 247, 255, 253, 240, 248, 209, 255, 255, 228, 242, 197, 241, 243,
				152, 142, 155, 129, 173, 166, 173, 160, 183, 144, 133, 147, 163, 138,
				133, 140, 150, 186, 156, 157, 140, 154, 143, 142, 177, 186, 177, 188,
				177, 155, 155, 151, 171, 167, 143, 156, 135, 139, 138, 162, 176, 160,
				165, 130, 174, 166, 170, 162, 191, 139, 185, 170, 173, 168, 179, 175,
				182, 131, 177, 162, 165, 160, 187, 167, 78, 102, 71, 77, 71, 73,
				85, 105, 67, 87, 69, 101, 73, 74, 69, 76, 84, 110, 75, 92,
				122, 90, 90, 92, 71, 95, 68, 102, 101, 98, 71, 80, 120, 69,
				105, 100, 107, 88, 95, 93, 99, 112, 115, 118, 105, 117, 96, 82,
				73, 95, 125, 120, 114, 122, 110, 121, 91, 87, 64, 99, 121, 115,
				97, 118, 30, 34, 44, 45, 11, 25, 5, 14, 7, 42, 36, 49,
				7, 9, 1, 9, 46, 2, 8, 28, 48, 30, 17, 24, 32, 22,
				3, 20, 2, 36, 0, 7, 35, 37, 47, 0, 32, 38, 56, 30,
				54, 49, 41, 47, 33, 10, 45, 43, 51, 54, 45, 52, 18, 58,
				50, 58, 38, 59, 21, 63, 55, 53, 56, 48, 231, 194, 198, 192,
				195, 218, 193, 225, 199, 205, 199, 213, 206, 241, 197, 201, 211, 223,
				209, 205, 199, 239, 217, 207, 219, 220, 212, 244, 216, 214, 214, 217,
				239, 221, 233, 229, 231, 235, 229, 249, 251, 211, 229, 243, 239, 232,
				224, 211, 251, 247, 241, 253, 247, 235, 229, 205, 247, 225, 249, 254,
				242, 210, 250, 244, 136, 135, 141, 173, 143, 155, 137, 190, 146, 134,
				131, 136, 135, 139, 167, 141, 155, 137, 153, 154, 138, 154, 142, 184,
				156, 146, 146, 157, 147, 185, 129, 152, 175, 185, 161, 170, 141, 167,
				173, 191, 163, 160, 180, 164, 180, 130, 170, 164, 184, 183, 189, 140,
				174, 175, 185, 175, 145, 178, 163, 180, 149, 191, 181, 167, 75, 72,
				92, 76, 92, 106, 66, 76, 64, 79, 69, 116, 72, 78, 85, 80,
				95, 107, 89, 74, 77, 72, 83, 79, 86, 118, 94, 80, 84, 91,
				81, 112, 120, 121, 103, 123, 79, 125, 105, 108, 76, 118, 109, 99,
				99, 117, 81, 118, 127, 75, 106, 118, 102, 102, 73, 79, 94, 86,
				125, 112, 127, 123, 67, 112, 8, 56, 1, 29, 11, 44, 3, 3,
				22, 2, 3, 21, 40, 6, 9, 0, 59, 31, 28, 11, 27, 12,
				15, 79, 34, 28, 3, 5, 23, 27, 55, 26, 46, 46, 11, 38,
				59, 33, 56, 63, 59, 15, 47, 38, 41, 5, 61, 49, 63, 26,
				42, 43, 63, 38, 31, 40, 33, 39, 63, 60, 51, 37, 29, 17,
				233, 222, 219, 221, 193, 194, 248, 200, 218, 215, 242, 241, 245, 224,
				241, 236, 254, 232, 221, 203, 200, 214, 223, 216, 226, 220, 194, 197,
				215, 219, 251, 219, 232, 228, 233, 251, 234, 234, 232, 216, 241, 230,
				196, 228, 240, 238, 231, 224, 217, 244, 246, 247, 251, 252, 232, 244,
				253, 253, 195, 244, 228, 225, 253, 246, 143, 170, 132, 133, 129, 152,
				175, 175, 177, 162, 149, 149, 142, 164, 136, 138, 143, 159, 168, 152,
				144, 154, 144, 190, 157, 157, 158, 148, 149, 131, 157, 154, 164, 184,
				135, 167, 162, 166, 162, 168, 145, 166, 178, 183, 175, 164, 161, 142,
				191, 162, 156, 188, 191, 179, 185, 175, 155, 151, 159, 130, 157, 154,
				181, 165, 90, 78, 76, 104, 66, 67, 67, 90, 112, 115, 115, 116,
				86, 75, 75, 68, 94, 107, 89, 87, 91, 83, 117, 83, 84, 92,
				99, 84, 68, 65, 93, 86, 111, 91, 103, 123, 122, 110, 96, 88,
				80, 79, 83, 82, 73, 74, 125, 85, 104, 116, 126, 112, 114, 122,
				76, 124, 117, 118, 69, 67, 90, 68, 91, 83, 62, 60, 41, 59,
				43, 51, 46, 2, 17, 0, 8, 61, 52, 55, 55, 57, 41, 30,
				12, 12, 14, 60, 53, 60, 63, 63, 31, 22, 31, 25, 48, 28,
				57, 42, 42, 37, 43, 43, 31, 38, 38, 10, 36, 12, 41, 41,
				32, 36, 35, 8, 44, 56, 44, 43, 8, 52, 63, 54, 29, 62,
				56, 51, 53, 44, 239, 197, 204, 253, 199, 194, 201, 249, 215, 198,
				211, 197, 199, 222, 247, 209, 219, 201, 204, 237, 215, 210, 217, 233,
				199, 214, 195, 213, 215, 206, 241, 219, 238, 223, 225, 228, 235, 216,
				233, 233, 236, 230, 243, 229, 231, 254, 215, 241, 251, 233, 236, 205,
				247, 242, 249, 202, 247, 247, 254, 244, 229, 243, 245, 236, 175, 133,
				140, 189, 135, 130, 137, 185, 138, 150, 146, 146, 130, 134, 157, 182,
				142, 154, 138, 141, 170, 150, 145, 152, 166, 155, 133, 131, 133, 147,
				149, 140, 143, 165, 172, 157, 167, 162, 169, 139, 176, 170, 164, 160,
				191, 148, 176, 164, 168, 175, 140, 176, 179, 186, 154, 175, 187, 183,
				177, 168, 147, 185, 176, 129, 67, 70, 77, 122, 79, 91, 89, 95,
				70, 66, 89, 114, 82, 70, 86, 81, 110, 82, 85, 92, 109, 94,
				72, 72, 64, 87, 81, 72, 115, 89, 80, 97, 99, 102, 109, 90,
				123, 97, 104, 108, 123, 80, 116, 96, 116, 115, 80, 108, 119, 126,
				75, 108, 112, 123, 125, 100, 87, 125, 116, 69, 127, 122, 113, 81,
				11, 18, 39, 15, 57, 10, 9, 6, 49, 10, 14, 6, 10, 2,
				55, 9, 21, 15, 43, 28, 10, 11, 21, 19, 21, 61, 17, 28,
				19, 58, 29, 27, 6, 46, 62, 44, 34, 28, 53, 62, 54, 38,
				45, 97, 8, 40, 48, 32, 20, 52, 44, 60, 10, 38, 44, 56,
				27, 23, 30, 62, 34, 50, 28, 48, 203, 207, 205, 219, 253, 219,
				205, 223, 214, 247, 201, 204, 195, 244, 208, 202, 202, 239, 209, 212,
				219, 237, 217, 206, 194, 220, 222, 194, 211, 226, 199, 208, 248, 194,
				236, 217, 239, 252, 255, 206, 237, 231, 229, 192, 229, 228, 225, 246,
				233, 216, 249, 235, 250, 219, 253, 233, 243, 198, 227, 244, 228, 208,
				230, 229, 163, 143, 169, 156, 154, 135, 131, 159, 139, 151, 153, 183,
				131, 149, 151, 140, 149, 149, 182, 150, 186, 154, 154, 156, 135, 159,
				132, 164, 164, 187
			};
			// Visits every position exactly once. Each byte depends only on its own stored value
			// and its index, so the visiting order does not change the result. Running this loop a
			// second time would reverse the work, because XOR with the same mask undoes itself.
			// That is why it belongs in the static constructor, which runs only once.
			for (int s = 0; s < EncodedBytes.Length; s++)
			{
				// The byte operand widens to int, and the cast back to byte keeps only the low
				// eight bits, so the mask is (s & 0xFF) ^ 0xAA. For example, position 300 gets
				// (300 & 0xFF) ^ 170 = 44 ^ 170 = 134. The cast relies on the default unchecked
				// context. Under checked arithmetic, the intermediate value exceeds 255 for
				// positions of 256 and above, and the cast would throw OverflowException.
				EncodedBytes[s] = (byte)(EncodedBytes[s] ^ s ^ 0xAA);
			}
		}
	}
}
