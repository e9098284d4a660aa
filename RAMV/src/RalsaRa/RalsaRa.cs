/*
 * Defines the shapes that Json.NET reads and writes for mobile users and panel connectors, plus a
 * fixed table of dial-prefix labels. A response nests as MobileUsersListWrapper, then
 * MobileUsersList, then a BindingList of MobileUser records, and RemoveUser carries just the id of
 * one of those users. PanelConnectorWrapper holds a similar BindingList of PanelType entries. None
 * of these classes carry logic or shared state, so field presence and spelling are decided
 * entirely by the JSON keys. TelephoneCodes stands apart: each new instance builds its own list of
 * "+prefix-code" labels in its constructor.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;

namespace RalsaRa
{
    /// <summary>
    /// Has no JsonProperty attribute, so Json.NET writes the key exactly as the property is spelled
    /// and produces a body such as {"ixdalinGlobalId":"..."}. Renaming the property would silently
    /// change the key sent. When reading, Json.NET's default name matching ignores case.
    /// </summary>
    public class RemoveUser
    {
        /// <summary>
        /// The value identifies the mobile user to remove. It uses the same key spelling as
        /// MobileUser.IxdalinGlobalId, where the name is fixed by an attribute instead.
        /// </summary>
        public string ixdalinGlobalId { get; set; }
    }

    /// <summary>
    /// Outer envelope of a user-list response. A status string sits beside a single data object.
    /// Neither member is checked here, so a caller must handle a null Data when the "data" key is
    /// absent.
    /// </summary>
    public class MobileUsersListWrapper
    {
        /// <summary>
        /// Kept as free text; no set of allowed values is enforced by this type.
        /// </summary>
        [JsonProperty("status")]
        public string Status { get; set; }

        /// <summary>
        /// Json.NET leaves this null if the key is missing or holds JSON null, rather than creating
        /// an empty MobileUsersList.
        /// </summary>
        [JsonProperty("data")]
        public MobileUsersList Data { get; set; }
    }

    /// <summary>
    /// Payload of the envelope. It pairs three identifying strings with the users attached to them,
    /// so one response describes one deviceId/cloudId/productId combination.
    /// </summary>
    public class MobileUsersList
    {
        /// <summary>
        /// Same key spelling as PanelType.deviceId, so values from both responses can be compared
        /// directly.
        /// </summary>
        [JsonProperty("deviceId")]
        public string DeviceId { get; set; }

        /// <summary>
        /// Same key as PanelType.cloudId.
        /// </summary>
        [JsonProperty("cloudId")]
        public string CloudId { get; set; }

        /// <summary>
        /// Appears only in this type, not in PanelType.
        /// </summary>
        [JsonProperty("productId")]
        public string ProductId { get; set; }

        /// <summary>
        /// The key is all lower case, unlike the camelCase keys around it, and must be matched
        /// exactly when writing. A BindingList raises ListChanged when items are added or removed,
        /// so a UI bound to it refreshes by itself. Json.NET fills it by calling Add for each array
        /// element, and the list stays null when the key is missing.
        /// </summary>
        [JsonProperty("mobileuserlist")]
        public BindingList<MobileUser> Mobileuserlist { get; set; }
    }

    /// <summary>
    /// Envelope holding the list of panels. It has no status field, unlike MobileUsersListWrapper.
    /// </summary>
    public class PanelConnectorWrapper
    {
        /// <summary>
        /// Filled item by item on deserialization. A missing "panelConnector" key leaves it null,
        /// while an empty JSON array gives an empty list.
        /// </summary>
        [JsonProperty("panelConnector")]
        public BindingList<PanelType> PanelConnector { get; set; }
    }

    /// <summary>
    /// One panel entry. The C# property names are lower case and match the JSON keys, and the
    /// attributes still pin the keys so a later rename of a property cannot change the wire format.
    /// </summary>
    public class PanelType
    {
        /// <summary>
        /// Shares the "deviceId" key with MobileUsersList.DeviceId.
        /// </summary>
        [JsonProperty("deviceId")]
        public string deviceId { get; set; }
        /// <summary>
        /// Shares the "cloudId" key with MobileUsersList.CloudId.
        /// </summary>
        [JsonProperty("cloudId")]
        public string cloudId { get; set; }
        /// <summary>
        /// Free text; nothing here requires it to be unique among entries.
        /// </summary>
        [JsonProperty("panelName")]
        public string panelName { get; set; }
        /// <summary>
        /// Held as a string, so any value the JSON carries is accepted without validation.
        /// </summary>
        [JsonProperty("panelType")]
        public string panelType { get; set; }
    }

    /// <summary>
    /// One user inside MobileUsersList. All four members are strings with no checks, so an empty or
    /// missing value passes through as an empty string or null.
    /// </summary>
    public class MobileUser
    {
        /// <summary>
        /// RemoveUser.ixdalinGlobalId takes a value of this kind. The attribute keeps the JSON key
        /// camelCase while the C# property is PascalCase.
        /// </summary>
        [JsonProperty("ixdalinGlobalId")]
        public string IxdalinGlobalId { get; set; }

        /// <summary>
        /// Sent and received as-is; no trimming or length limit is applied.
        /// </summary>
        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        /// <summary>
        /// Same handling as FirstName.
        /// </summary>
        [JsonProperty("lastName")]
        public string LastName { get; set; }

        /// <summary>
        /// Not validated as an address format here.
        /// </summary>
        [JsonProperty("email")]
        public string Email { get; set; }
    }

    /// <summary>
    /// Holds display labels built from a dial prefix and a two-letter code. Nothing is loaded from
    /// outside, so every instance holds the same fixed entries.
    /// </summary>
    public class TelephoneCodes
    {
        /// <summary>
        /// Public setter, so a caller may replace or edit the list after construction. Each
        /// instance gets its own list, so changes do not reach other instances.
        /// </summary>
        public List<CountryTelCode> Codes { get; set; }
        /// <summary>
        /// Builds the table on every construction, so holding one instance avoids rebuilding it.
        /// </summary>
        public TelephoneCodes()
        {
            // Entries keep the order written here and are not sorted by prefix; the one-digit "1"
            // group, for example, comes after "998". A prefix can pair with several two-letter
            // codes ("44" has four), and a two-letter code can pair with several prefixes ("JP"
            // with "808" and "81"). So neither part alone identifies an entry, and no lookup
            // structure is built; callers search the list linearly.
            Codes = new List<CountryTelCode>
                        {
                            new CountryTelCode("30","GR"),
                            new CountryTelCode("30","EL"),
                            new CountryTelCode("34","ES"),
                            new CountryTelCode("34","AR"),
                            new CountryTelCode("351","PT"),
                            new CountryTelCode("352","LU"),
                            new CountryTelCode("353","IE"),
                            new CountryTelCode("354","IS"),
                            new CountryTelCode("355","AL"),
                            new CountryTelCode("356","MT"),
                            new CountryTelCode("357","CY"),
                            new CountryTelCode("358","FI"),
                            new CountryTelCode("358","AX"),
                            new CountryTelCode("359","BG"),
                            new CountryTelCode("36","HU"),
                            new CountryTelCode("370","LT"),
                            new CountryTelCode("371","LV"),
                            new CountryTelCode("372","EE"),
                            new CountryTelCode("373","MD"),
                            new CountryTelCode("374","AM"),
                            new CountryTelCode("375","BY"),
                            new CountryTelCode("375","BE"),
                            new CountryTelCode("375","BL"),
                            new CountryTelCode("375","BG"),
                            new CountryTelCode("38","ME"),
                            new CountryTelCode("38","CS"),
                            new CountryTelCode("38","YU"),
                            new CountryTelCode("38","KO"),
                            new CountryTelCode("385","HR"),
                            new CountryTelCode("386","SI"),
                            new CountryTelCode("387","BA"),
                            new CountryTelCode("389","MK"),
                            new CountryTelCode("420","CZ"),
                            new CountryTelCode("421","SK"),
                            new CountryTelCode("423","LI"),
                            new CountryTelCode("43","AT"),
                            new CountryTelCode("44","GG"),
                            new CountryTelCode("44","JE"),
                            new CountryTelCode("44","GB"),
                            new CountryTelCode("44","IM"),
                            new CountryTelCode("45","DK"),
                            new CountryTelCode("46","SE"),
                            new CountryTelCode("47","BV"),
                            new CountryTelCode("47","NO"),
                            new CountryTelCode("47","SJ"),
                            new CountryTelCode("48","PL"),
                            new CountryTelCode("49","DE"),
                            new CountryTelCode("500","FK"),
                            new CountryTelCode("501","BZ"),
                            new CountryTelCode("502","GT"),
                            new CountryTelCode("503","SV"),
                            new CountryTelCode("504","HN"),
                            new CountryTelCode("505","NI"),
                            new CountryTelCode("506","CR"),
                            new CountryTelCode("507","PA"),
                            new CountryTelCode("508","PM"),
                            new CountryTelCode("509","HT"),
                            new CountryTelCode("51","PE"),
                            new CountryTelCode("52","MX"),
                            new CountryTelCode("53","CU"),
                            new CountryTelCode("54","WS"),
                            new CountryTelCode("55","BR"),
                            new CountryTelCode("56","CL"),
                            new CountryTelCode("57","CO"),
                            new CountryTelCode("58","VE"),
                            new CountryTelCode("591","BO"),
                            new CountryTelCode("592","GY"),
                            new CountryTelCode("593","EC"),
                            new CountryTelCode("594","GF"),
                            new CountryTelCode("595","PY"),
                            new CountryTelCode("596","MQ"),
                            new CountryTelCode("596","TF"),
                            new CountryTelCode("596","YT"),
                            new CountryTelCode("597","SR"),
                            new CountryTelCode("598","UY"),
                            new CountryTelCode("599","AN"),
                            new CountryTelCode("599","CW"),
                            new CountryTelCode("60","MY"),
                            new CountryTelCode("61","CC"),
                            new CountryTelCode("61","AU"),
                            new CountryTelCode("62","ID"),
                            new CountryTelCode("63","PH"),
                            new CountryTelCode("64","NZ"),
                            new CountryTelCode("64","PN"),
                            new CountryTelCode("65","SG"),
                            new CountryTelCode("66","TH"),
                            new CountryTelCode("670","TL"),
                            new CountryTelCode("672","UM"),
                            new CountryTelCode("673","BN"),
                            new CountryTelCode("674","NR"),
                            new CountryTelCode("675","PG"),
                            new CountryTelCode("676","TO"),
                            new CountryTelCode("677","SB"),
                            new CountryTelCode("677","SL"),
                            new CountryTelCode("678","VU"),
                            new CountryTelCode("679","FJ"),
                            new CountryTelCode("680","PW"),
                            new CountryTelCode("681","WF"),
                            new CountryTelCode("682","CK"),
                            new CountryTelCode("683","NU"),
                            new CountryTelCode("685","WS"),
                            new CountryTelCode("686","KI"),
                            new CountryTelCode("687","NC"),
                            new CountryTelCode("688","TF"),
                            new CountryTelCode("689","PF"),
                            new CountryTelCode("690","TK"),
                            new CountryTelCode("691","FM"),
                            new CountryTelCode("692","MH"),
                            new CountryTelCode("7","KZ"),
                            new CountryTelCode("7","RU"),
                            new CountryTelCode("808","JP"),
                            new CountryTelCode("81","JP"),
                            new CountryTelCode("82","KP"),
                            new CountryTelCode("82","KR"),
                            new CountryTelCode("84","VN"),
                            new CountryTelCode("850","KP"),
                            new CountryTelCode("852","HK"),
                            new CountryTelCode("853","MO"),
                            new CountryTelCode("855","KH"),
                            new CountryTelCode("856","LA"),
                            new CountryTelCode("86","CN"),
                            new CountryTelCode("880","BD"),
                            new CountryTelCode("886","TW"),
                            new CountryTelCode("90","CY"),
                            new CountryTelCode("90","TR"),
                            new CountryTelCode("91","IN"),
                            new CountryTelCode("92","PK"),
                            new CountryTelCode("93","AF"),
                            new CountryTelCode("94","LK"),
                            new CountryTelCode("95","MM"),
                            new CountryTelCode("960","MV"),
                            new CountryTelCode("961","LB"),
                            new CountryTelCode("962","JO"),
                            new CountryTelCode("963","SY"),
                            new CountryTelCode("964","IQ"),
                            new CountryTelCode("965","KW"),
                            new CountryTelCode("966","SA"),
                            new CountryTelCode("967","YE"),
                            new CountryTelCode("968","OM"),
                            new CountryTelCode("970","PS"),
                            new CountryTelCode("971","AE"),
                            new CountryTelCode("972","IL"),
                            new CountryTelCode("973","BH"),
                            new CountryTelCode("974","QA"),
                            new CountryTelCode("975","BT"),
                            new CountryTelCode("976","MN"),
                            new CountryTelCode("977","NP"),
                            new CountryTelCode("98","IR"),
                            new CountryTelCode("992","TJ"),
                            new CountryTelCode("993","TM"),
                            new CountryTelCode("994","AZ"),
                            new CountryTelCode("995","GE"),
                            new CountryTelCode("996","KG"),
                            new CountryTelCode("998","UZ"),
                            new CountryTelCode("1","BZ"),
                            new CountryTelCode("1","GT"),
                            new CountryTelCode("1","PR"),
                            new CountryTelCode("1","US"),
                            new CountryTelCode("1","AS"),
                            new CountryTelCode("1","AI"),
                            new CountryTelCode("1","AG"),
                            new CountryTelCode("1","BS"),
                            new CountryTelCode("1","BB"),
                            new CountryTelCode("1","BM"),
                            new CountryTelCode("1","VG"),
                            new CountryTelCode("1","KY"),
                            new CountryTelCode("1","DM"),
                            new CountryTelCode("1","DO"),
                            new CountryTelCode("1","GD"),
                            new CountryTelCode("1","GU"),
                            new CountryTelCode("1","JM"),
                            new CountryTelCode("1","MS"),
                            new CountryTelCode("1","MP"),
                            new CountryTelCode("1","PW"),
                            new CountryTelCode("1","PR"),
                            new CountryTelCode("1","KN"),
                            new CountryTelCode("1","LC"),
                            new CountryTelCode("1","VC"),
                            new CountryTelCode("1","TT"),
                            new CountryTelCode("1","TC"),
                            new CountryTelCode("1","US"),
                            new CountryTelCode("1","VI"),
                            new CountryTelCode("20","EG"),
                            new CountryTelCode("212","EH"),
                            new CountryTelCode("212","MA"),
                            new CountryTelCode("213","DZ"),
                            new CountryTelCode("216","TN"),
                            new CountryTelCode("218","LY"),
                            new CountryTelCode("220","GM"),
                            new CountryTelCode("221","SN"),
                            new CountryTelCode("222","MR"),
                            new CountryTelCode("223","ML"),
                            new CountryTelCode("224","GN"),
                            new CountryTelCode("225","CI"),
                            new CountryTelCode("226","BF"),
                            new CountryTelCode("227","NE"),
                            new CountryTelCode("228","TG"),
                            new CountryTelCode("229","BJ"),
                            new CountryTelCode("230","MU"),
                            new CountryTelCode("231","LR"),
                            new CountryTelCode("232","SL"),
                            new CountryTelCode("233","GH"),
                            new CountryTelCode("234","NG"),
                            new CountryTelCode("235","TD"),
                            new CountryTelCode("236","CF"),
                            new CountryTelCode("237","CM"),
                            new CountryTelCode("238","CV"),
                            new CountryTelCode("239","ST"),
                            new CountryTelCode("24","CG"),
                            new CountryTelCode("240","GQ"),
                            new CountryTelCode("241","GA"),
                            new CountryTelCode("244","AO"),
                            new CountryTelCode("245","GW"),
                            new CountryTelCode("246","DG"),
                            new CountryTelCode("246","IO"),
                            new CountryTelCode("247","AC"),
                            new CountryTelCode("248","SC"),
                            new CountryTelCode("249","SD"),
                            new CountryTelCode("25","CD"),
                            new CountryTelCode("250","RW"),
                            new CountryTelCode("251","ET"),
                            new CountryTelCode("252","SO"),
                            new CountryTelCode("253","DJ"),
                            new CountryTelCode("254","KE"),
                            new CountryTelCode("255","TZ"),
                            new CountryTelCode("256","UG"),
                            new CountryTelCode("257","BI"),
                            new CountryTelCode("258","MZ"),
                            new CountryTelCode("26","ZM"),
                            new CountryTelCode("260","ZM"),
                            new CountryTelCode("261","MG"),
                            new CountryTelCode("262","YT"),
                            new CountryTelCode("262","RE"),
                            new CountryTelCode("262","TF"),
                            new CountryTelCode("263","ZW"),
                            new CountryTelCode("264","NA"),
                            new CountryTelCode("265","MW"),
                            new CountryTelCode("266","LS"),
                            new CountryTelCode("268","SZ"),
                            new CountryTelCode("27","ZA"),
                            new CountryTelCode("27","NA"),
                            new CountryTelCode("27","SS"),
                            new CountryTelCode("290","SH"),
                            new CountryTelCode("291","ER"),
                            new CountryTelCode("297","AW"),
                            new CountryTelCode("298","FO"),
                            new CountryTelCode("299","GL"),
                        };
        }

        /// <summary>
        /// Nested inside TelephoneCodes, so code outside refers to it as
        /// TelephoneCodes.CountryTelCode. It has no parameterless constructor, so each instance is
        /// created from a prefix and a code.
        /// </summary>
        public class CountryTelCode
        {
            /// <summary>
            /// Despite its name, it holds the combined label, not just the two-letter code. Its
            /// public setter lets a caller overwrite the label after construction.
            /// </summary>
            public string ISO2 { get; set; }
            /// <summary>
            /// Neither argument is stored on its own. Only the joined label survives, so a caller
            /// that needs the prefix or the code must split the label again.
            /// </summary>
            public CountryTelCode(string pfx, string iso)
            {
                // Prefixes contain no hyphen, so the first '-' separates the two parts. For
                // example, pfx "351" and iso "PT" give "+351-PT". If pfx is null, C# string
                // concatenation treats it as empty, so "GR" alone would give "+-GR".
                ISO2 = "+" + pfx + "-" + iso;
            }
        }
    }

}
