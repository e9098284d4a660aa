/*
 * Returns strings 1117 through 1254 through one parameterless static accessor per index, each
 * backed by a slot in the shared, indexed Cache. An accessor returns Cache[n] whenever that slot
 * is non-null and otherwise returns whatever DecodeAndCache(n, start, count) yields. Every
 * accessor uses its own number n both as the slot it reads and as the first argument it passes on.
 * The second and third arguments form one unbroken run: each call's second argument equals the
 * previous call's second plus third, from 19863 up to 23608 + 4 = 23612. Cache is the only state
 * the accessors read in common.
 */
namespace Localization
{
	internal partial class StringTable
	{
		/// <summary>
		/// Only a null in Cache[1117] leads to DecodeAndCache; any non-null value, an empty string
		/// included, is returned as it stands with no further call.
		/// </summary>
		public static string GetString1117()
		{
			return Cache[1117] ?? DecodeAndCache(1117, 19863, 79);
		}

		/// <summary>
		/// Start 19942 is 19863 plus the 79 passed by GetString1117, so the two runs meet with no
		/// gap and no overlap.
		/// </summary>
		public static string GetString1118()
		{
			return Cache[1118] ?? DecodeAndCache(1118, 19942, 23);
		}

		/// <summary>
		/// Slot index and first argument must be the same number; if they differed, the slot
		/// checked here and the index handed to DecodeAndCache would disagree.
		/// </summary>
		public static string GetString1119()
		{
			return Cache[1119] ?? DecodeAndCache(1119, 19965, 3);
		}

		/// <summary>
		/// Start 19968 follows from 19965 + 3, the shortest run since GetString1117 until the
		/// count-1 pair further down.
		/// </summary>
		public static string GetString1120()
		{
			return Cache[1120] ?? DecodeAndCache(1120, 19968, 5);
		}

		public static string GetString1121()
		{
			return Cache[1121] ?? DecodeAndCache(1121, 19973, 7);
		}

		public static string GetString1122()
		{
			return Cache[1122] ?? DecodeAndCache(1122, 19980, 4);
		}

		public static string GetString1123()
		{
			return Cache[1123] ?? DecodeAndCache(1123, 19984, 17);
		}

		/// <summary>
		/// Count 1 is the smallest in this range, shared with GetString1125; the next start is
		/// 20001 + 1 = 20002.
		/// </summary>
		public static string GetString1124()
		{
			return Cache[1124] ?? DecodeAndCache(1124, 20001, 1);
		}

		public static string GetString1125()
		{
			return Cache[1125] ?? DecodeAndCache(1125, 20002, 1);
		}

		/// <summary>
		/// Start 20003 is 20002 plus the single unit passed by GetString1125, so two count-1 runs
		/// sit back to back.
		/// </summary>
		public static string GetString1126()
		{
			return Cache[1126] ?? DecodeAndCache(1126, 20003, 20);
		}

		public static string GetString1127()
		{
			return Cache[1127] ?? DecodeAndCache(1127, 20023, 24);
		}

		public static string GetString1128()
		{
			return Cache[1128] ?? DecodeAndCache(1128, 20047, 26);
		}

		public static string GetString1129()
		{
			return Cache[1129] ?? DecodeAndCache(1129, 20073, 65);
		}

		public static string GetString1130()
		{
			return Cache[1130] ?? DecodeAndCache(1130, 20138, 12);
		}

		public static string GetString1131()
		{
			return Cache[1131] ?? DecodeAndCache(1131, 20150, 43);
		}

		public static string GetString1132()
		{
			return Cache[1132] ?? DecodeAndCache(1132, 20193, 11);
		}

		public static string GetString1133()
		{
			return Cache[1133] ?? DecodeAndCache(1133, 20204, 44);
		}

		public static string GetString1134()
		{
			return Cache[1134] ?? DecodeAndCache(1134, 20248, 40);
		}

		public static string GetString1135()
		{
			return Cache[1135] ?? DecodeAndCache(1135, 20288, 19);
		}

		/// <summary>
		/// Count 80 moves the next start from 20307 to 20387, where GetString1137 begins.
		/// </summary>
		public static string GetString1136()
		{
			return Cache[1136] ?? DecodeAndCache(1136, 20307, 80);
		}

		public static string GetString1137()
		{
			return Cache[1137] ?? DecodeAndCache(1137, 20387, 24);
		}

		public static string GetString1138()
		{
			return Cache[1138] ?? DecodeAndCache(1138, 20411, 17);
		}

		public static string GetString1139()
		{
			return Cache[1139] ?? DecodeAndCache(1139, 20428, 34);
		}

		public static string GetString1140()
		{
			return Cache[1140] ?? DecodeAndCache(1140, 20462, 14);
		}

		public static string GetString1141()
		{
			return Cache[1141] ?? DecodeAndCache(1141, 20476, 11);
		}

		public static string GetString1142()
		{
			return Cache[1142] ?? DecodeAndCache(1142, 20487, 14);
		}

		public static string GetString1143()
		{
			return Cache[1143] ?? DecodeAndCache(1143, 20501, 27);
		}

		public static string GetString1144()
		{
			return Cache[1144] ?? DecodeAndCache(1144, 20528, 20);
		}

		public static string GetString1145()
		{
			return Cache[1145] ?? DecodeAndCache(1145, 20548, 19);
		}

		public static string GetString1146()
		{
			return Cache[1146] ?? DecodeAndCache(1146, 20567, 39);
		}

		/// <summary>
		/// Changing any count here without shifting every later start by the same amount would
		/// break the contiguity the rest of the run keeps, for example 20606 + 43 = 20649 for
		/// GetString1148.
		/// </summary>
		public static string GetString1147()
		{
			return Cache[1147] ?? DecodeAndCache(1147, 20606, 43);
		}

		public static string GetString1148()
		{
			return Cache[1148] ?? DecodeAndCache(1148, 20649, 35);
		}

		public static string GetString1149()
		{
			return Cache[1149] ?? DecodeAndCache(1149, 20684, 22);
		}

		public static string GetString1150()
		{
			return Cache[1150] ?? DecodeAndCache(1150, 20706, 46);
		}

		public static string GetString1151()
		{
			return Cache[1151] ?? DecodeAndCache(1151, 20752, 26);
		}

		public static string GetString1152()
		{
			return Cache[1152] ?? DecodeAndCache(1152, 20778, 50);
		}

		public static string GetString1153()
		{
			return Cache[1153] ?? DecodeAndCache(1153, 20828, 33);
		}

		/// <summary>
		/// Start 20861 comes from 20828 + 33; count 57 then carries the run to 20918.
		/// </summary>
		public static string GetString1154()
		{
			return Cache[1154] ?? DecodeAndCache(1154, 20861, 57);
		}

		public static string GetString1155()
		{
			return Cache[1155] ?? DecodeAndCache(1155, 20918, 23);
		}

		public static string GetString1156()
		{
			return Cache[1156] ?? DecodeAndCache(1156, 20941, 47);
		}

		public static string GetString1157()
		{
			return Cache[1157] ?? DecodeAndCache(1157, 20988, 17);
		}

		public static string GetString1158()
		{
			return Cache[1158] ?? DecodeAndCache(1158, 21005, 41);
		}

		public static string GetString1159()
		{
			return Cache[1159] ?? DecodeAndCache(1159, 21046, 12);
		}

		public static string GetString1160()
		{
			return Cache[1160] ?? DecodeAndCache(1160, 21058, 36);
		}

		public static string GetString1161()
		{
			return Cache[1161] ?? DecodeAndCache(1161, 21094, 10);
		}

		public static string GetString1162()
		{
			return Cache[1162] ?? DecodeAndCache(1162, 21104, 24);
		}

		public static string GetString1163()
		{
			return Cache[1163] ?? DecodeAndCache(1163, 21128, 48);
		}

		public static string GetString1164()
		{
			return Cache[1164] ?? DecodeAndCache(1164, 21176, 19);
		}

		public static string GetString1165()
		{
			return Cache[1165] ?? DecodeAndCache(1165, 21195, 43);
		}

		public static string GetString1166()
		{
			return Cache[1166] ?? DecodeAndCache(1166, 21238, 11);
		}

		public static string GetString1167()
		{
			return Cache[1167] ?? DecodeAndCache(1167, 21249, 35);
		}

		/// <summary>
		/// Count 58 takes the run from 21284 to 21342, the start passed by GetString1169.
		/// </summary>
		public static string GetString1168()
		{
			return Cache[1168] ?? DecodeAndCache(1168, 21284, 58);
		}

		public static string GetString1169()
		{
			return Cache[1169] ?? DecodeAndCache(1169, 21342, 16);
		}

		public static string GetString1170()
		{
			return Cache[1170] ?? DecodeAndCache(1170, 21358, 11);
		}

		public static string GetString1171()
		{
			return Cache[1171] ?? DecodeAndCache(1171, 21369, 18);
		}

		public static string GetString1172()
		{
			return Cache[1172] ?? DecodeAndCache(1172, 21387, 41);
		}

		public static string GetString1173()
		{
			return Cache[1173] ?? DecodeAndCache(1173, 21428, 23);
		}

		public static string GetString1174()
		{
			return Cache[1174] ?? DecodeAndCache(1174, 21451, 30);
		}

		public static string GetString1175()
		{
			return Cache[1175] ?? DecodeAndCache(1175, 21481, 23);
		}

		/// <summary>
		/// Start 21504 is 21481 plus 23 from GetString1175; count 7 leads to 21511.
		/// </summary>
		public static string GetString1176()
		{
			return Cache[1176] ?? DecodeAndCache(1176, 21504, 7);
		}

		public static string GetString1177()
		{
			return Cache[1177] ?? DecodeAndCache(1177, 21511, 29);
		}

		public static string GetString1178()
		{
			return Cache[1178] ?? DecodeAndCache(1178, 21540, 10);
		}

		public static string GetString1179()
		{
			return Cache[1179] ?? DecodeAndCache(1179, 21550, 11);
		}

		public static string GetString1180()
		{
			return Cache[1180] ?? DecodeAndCache(1180, 21561, 15);
		}

		public static string GetString1181()
		{
			return Cache[1181] ?? DecodeAndCache(1181, 21576, 12);
		}

		public static string GetString1182()
		{
			return Cache[1182] ?? DecodeAndCache(1182, 21588, 14);
		}

		public static string GetString1183()
		{
			return Cache[1183] ?? DecodeAndCache(1183, 21602, 14);
		}

		public static string GetString1184()
		{
			return Cache[1184] ?? DecodeAndCache(1184, 21616, 13);
		}

		public static string GetString1185()
		{
			return Cache[1185] ?? DecodeAndCache(1185, 21629, 39);
		}

		public static string GetString1186()
		{
			return Cache[1186] ?? DecodeAndCache(1186, 21668, 42);
		}

		public static string GetString1187()
		{
			return Cache[1187] ?? DecodeAndCache(1187, 21710, 23);
		}

		public static string GetString1188()
		{
			return Cache[1188] ?? DecodeAndCache(1188, 21733, 17);
		}

		/// <summary>
		/// Count 78 carries the run from 21750 to 21828, the next start in line.
		/// </summary>
		public static string GetString1189()
		{
			return Cache[1189] ?? DecodeAndCache(1189, 21750, 78);
		}

		public static string GetString1190()
		{
			return Cache[1190] ?? DecodeAndCache(1190, 21828, 20);
		}

		public static string GetString1191()
		{
			return Cache[1191] ?? DecodeAndCache(1191, 21848, 28);
		}

		public static string GetString1192()
		{
			return Cache[1192] ?? DecodeAndCache(1192, 21876, 26);
		}

		public static string GetString1193()
		{
			return Cache[1193] ?? DecodeAndCache(1193, 21902, 18);
		}

		public static string GetString1194()
		{
			return Cache[1194] ?? DecodeAndCache(1194, 21920, 24);
		}

		public static string GetString1195()
		{
			return Cache[1195] ?? DecodeAndCache(1195, 21944, 14);
		}

		public static string GetString1196()
		{
			return Cache[1196] ?? DecodeAndCache(1196, 21958, 22);
		}

		public static string GetString1197()
		{
			return Cache[1197] ?? DecodeAndCache(1197, 21980, 12);
		}

		public static string GetString1198()
		{
			return Cache[1198] ?? DecodeAndCache(1198, 21992, 12);
		}

		public static string GetString1199()
		{
			return Cache[1199] ?? DecodeAndCache(1199, 22004, 16);
		}

		/// <summary>
		/// Start 22020 is 22004 + 16; this run has count 5 and ends at 22025.
		/// </summary>
		public static string GetString1200()
		{
			return Cache[1200] ?? DecodeAndCache(1200, 22020, 5);
		}

		public static string GetString1201()
		{
			return Cache[1201] ?? DecodeAndCache(1201, 22025, 22);
		}

		public static string GetString1202()
		{
			return Cache[1202] ?? DecodeAndCache(1202, 22047, 24);
		}

		public static string GetString1203()
		{
			return Cache[1203] ?? DecodeAndCache(1203, 22071, 18);
		}

		public static string GetString1204()
		{
			return Cache[1204] ?? DecodeAndCache(1204, 22089, 34);
		}

		public static string GetString1205()
		{
			return Cache[1205] ?? DecodeAndCache(1205, 22123, 30);
		}

		public static string GetString1206()
		{
			return Cache[1206] ?? DecodeAndCache(1206, 22153, 8);
		}

		/// <summary>
		/// Count 91 moves the next start from 22161 to 22252.
		/// </summary>
		public static string GetString1207()
		{
			return Cache[1207] ?? DecodeAndCache(1207, 22161, 91);
		}

		public static string GetString1208()
		{
			return Cache[1208] ?? DecodeAndCache(1208, 22252, 38);
		}

		public static string GetString1209()
		{
			return Cache[1209] ?? DecodeAndCache(1209, 22290, 42);
		}

		public static string GetString1210()
		{
			return Cache[1210] ?? DecodeAndCache(1210, 22332, 69);
		}

		public static string GetString1211()
		{
			return Cache[1211] ?? DecodeAndCache(1211, 22401, 29);
		}

		/// <summary>
		/// Count 3 here gives 22430 + 3 = 22433 for GetString1213.
		/// </summary>
		public static string GetString1212()
		{
			return Cache[1212] ?? DecodeAndCache(1212, 22430, 3);
		}

		public static string GetString1213()
		{
			return Cache[1213] ?? DecodeAndCache(1213, 22433, 22);
		}

		public static string GetString1214()
		{
			return Cache[1214] ?? DecodeAndCache(1214, 22455, 16);
		}

		public static string GetString1215()
		{
			return Cache[1215] ?? DecodeAndCache(1215, 22471, 10);
		}

		public static string GetString1216()
		{
			return Cache[1216] ?? DecodeAndCache(1216, 22481, 5);
		}

		public static string GetString1217()
		{
			return Cache[1217] ?? DecodeAndCache(1217, 22486, 22);
		}

		public static string GetString1218()
		{
			return Cache[1218] ?? DecodeAndCache(1218, 22508, 18);
		}

		public static string GetString1219()
		{
			return Cache[1219] ?? DecodeAndCache(1219, 22526, 16);
		}

		public static string GetString1220()
		{
			return Cache[1220] ?? DecodeAndCache(1220, 22542, 12);
		}

		public static string GetString1221()
		{
			return Cache[1221] ?? DecodeAndCache(1221, 22554, 40);
		}

		/// <summary>
		/// The largest count in this range, 166: 22594 + 166 = 22760, which is the start
		/// GetString1223 passes.
		/// </summary>
		public static string GetString1222()
		{
			return Cache[1222] ?? DecodeAndCache(1222, 22594, 166);
		}

		/// <summary>
		/// Count 109 runs from 22760 to 22869, where GetString1224 begins.
		/// </summary>
		public static string GetString1223()
		{
			return Cache[1223] ?? DecodeAndCache(1223, 22760, 109);
		}

		public static string GetString1224()
		{
			return Cache[1224] ?? DecodeAndCache(1224, 22869, 21);
		}

		public static string GetString1225()
		{
			return Cache[1225] ?? DecodeAndCache(1225, 22890, 10);
		}

		/// <summary>
		/// Start 22900 is 22890 plus 10 from GetString1225; count 98 reaches 22998.
		/// </summary>
		public static string GetString1226()
		{
			return Cache[1226] ?? DecodeAndCache(1226, 22900, 98);
		}

		public static string GetString1227()
		{
			return Cache[1227] ?? DecodeAndCache(1227, 22998, 23);
		}

		public static string GetString1228()
		{
			return Cache[1228] ?? DecodeAndCache(1228, 23021, 20);
		}

		public static string GetString1229()
		{
			return Cache[1229] ?? DecodeAndCache(1229, 23041, 17);
		}

		public static string GetString1230()
		{
			return Cache[1230] ?? DecodeAndCache(1230, 23058, 33);
		}

		public static string GetString1231()
		{
			return Cache[1231] ?? DecodeAndCache(1231, 23091, 15);
		}

		public static string GetString1232()
		{
			return Cache[1232] ?? DecodeAndCache(1232, 23106, 36);
		}

		public static string GetString1233()
		{
			return Cache[1233] ?? DecodeAndCache(1233, 23142, 37);
		}

		public static string GetString1234()
		{
			return Cache[1234] ?? DecodeAndCache(1234, 23179, 28);
		}

		/// <summary>
		/// Count 4 gives 23207 + 4 = 23211 for the next accessor.
		/// </summary>
		public static string GetString1235()
		{
			return Cache[1235] ?? DecodeAndCache(1235, 23207, 4);
		}

		public static string GetString1236()
		{
			return Cache[1236] ?? DecodeAndCache(1236, 23211, 11);
		}

		public static string GetString1237()
		{
			return Cache[1237] ?? DecodeAndCache(1237, 23222, 6);
		}

		public static string GetString1238()
		{
			return Cache[1238] ?? DecodeAndCache(1238, 23228, 36);
		}

		public static string GetString1239()
		{
			return Cache[1239] ?? DecodeAndCache(1239, 23264, 16);
		}

		public static string GetString1240()
		{
			return Cache[1240] ?? DecodeAndCache(1240, 23280, 18);
		}

		public static string GetString1241()
		{
			return Cache[1241] ?? DecodeAndCache(1241, 23298, 16);
		}

		public static string GetString1242()
		{
			return Cache[1242] ?? DecodeAndCache(1242, 23314, 20);
		}

		/// <summary>
		/// Count 100 takes the run from 23334 to 23434.
		/// </summary>
		public static string GetString1243()
		{
			return Cache[1243] ?? DecodeAndCache(1243, 23334, 100);
		}

		/// <summary>
		/// Count 2, like GetString1245: 23434 + 2 = 23436, then 23436 + 2 = 23438.
		/// </summary>
		public static string GetString1244()
		{
			return Cache[1244] ?? DecodeAndCache(1244, 23434, 2);
		}

		public static string GetString1245()
		{
			return Cache[1245] ?? DecodeAndCache(1245, 23436, 2);
		}

		public static string GetString1246()
		{
			return Cache[1246] ?? DecodeAndCache(1246, 23438, 20);
		}

		public static string GetString1247()
		{
			return Cache[1247] ?? DecodeAndCache(1247, 23458, 18);
		}

		public static string GetString1248()
		{
			return Cache[1248] ?? DecodeAndCache(1248, 23476, 24);
		}

		public static string GetString1249()
		{
			return Cache[1249] ?? DecodeAndCache(1249, 23500, 19);
		}

		public static string GetString1250()
		{
			return Cache[1250] ?? DecodeAndCache(1250, 23519, 15);
		}

		public static string GetString1251()
		{
			return Cache[1251] ?? DecodeAndCache(1251, 23534, 21);
		}

		public static string GetString1252()
		{
			return Cache[1252] ?? DecodeAndCache(1252, 23555, 47);
		}

		/// <summary>
		/// Start 23602 is 23555 plus 47 from GetString1252; count 6 gives 23608.
		/// </summary>
		public static string GetString1253()
		{
			return Cache[1253] ?? DecodeAndCache(1253, 23602, 6);
		}

		/// <summary>
		/// Last run in this range: 23608 + 4 = 23612, so a further accessor appended after this one
		/// would keep the run unbroken by starting at 23612.
		/// </summary>
		public static string GetString1254()
		{
			return Cache[1254] ?? DecodeAndCache(1254, 23608, 4);
		}

	}
}
