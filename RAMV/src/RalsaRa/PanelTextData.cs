/*
 * Holds a panel's text labels in two languages, plus account display names. PrimaryLanguage and
 * SecondaryLanguage carry the same six lists of Text, for cameras, custom functions, doors,
 * outputs, partitions and points. Each Text pairs an int index with a string. PanelAccountData
 * holds a list of DisplayName entries, each paired with an index in the same way. Nothing checks
 * that indexes are unique, ordered or in range, and every list starts null.
 */
using System.Collections.Generic;

namespace RalsaRa
{
    public class PanelTextData
    {
        private PrimaryLanguage primaryLanguage;
        private SecondaryLanguage secondaryLanguage;
        private PanelAccountData panelAccountData;

        public PrimaryLanguage PrimaryLanguage { get => primaryLanguage; set => primaryLanguage = value; }
        public SecondaryLanguage SecondaryLanguage { get => secondaryLanguage; set => secondaryLanguage = value; }
        public PanelAccountData PanelAccountData { get => panelAccountData; set => panelAccountData = value; }
    }

    /// <summary>
    /// Has the same members as PrimaryLanguage but is a separate type, so one cannot be assigned as
    /// the other. Moving data across means copying each of the six lists.
    /// </summary>
    public class SecondaryLanguage
    {
        private List<Text> cameraTextList;
        private List<Text> customfunctionTextList;
        private List<Text> doorTextList;
        private List<Text> outputTextList;
        private List<Text> partitionTextList;
        private List<Text> pointTextList;


        public List<Text> CameraTextList { get => cameraTextList; set => cameraTextList = value; }
        public List<Text> CustomfunctionTextList { get => customfunctionTextList; set => customfunctionTextList = value; }
        public List<Text> DoorTextList { get => doorTextList; set => doorTextList = value; }
        public List<Text> OutputTextList { get => outputTextList; set => outputTextList = value; }
        public List<Text> PartitionTextList { get => partitionTextList; set => partitionTextList = value; }
        public List<Text> PointTextList { get => pointTextList; set => pointTextList = value; }
    }
    public class PrimaryLanguage
    {
        private List<Text> cameraTextList;
        private List<Text> customfunctionTextList;
        private List<Text> doorTextList;
        private List<Text> outputTextList;
        private List<Text> partitionTextList;
        private List<Text> pointTextList;


        public List<Text> CameraTextList { get => cameraTextList; set => cameraTextList = value; }
        public List<Text> CustomfunctionTextList { get => customfunctionTextList; set => customfunctionTextList = value; }
        public List<Text> DoorTextList { get => doorTextList; set => doorTextList = value; }
        public List<Text> OutputTextList { get => outputTextList; set => outputTextList = value; }
        public List<Text> PartitionTextList { get => partitionTextList; set => partitionTextList = value; }
        public List<Text> PointTextList { get => pointTextList; set => pointTextList = value; }
    }

    public class Text
    {
        /// <summary>
        /// The index is an int with a default of 0, so an entry whose index was never set reads the
        /// same as one set to 0.
        /// </summary>
        private int _index;
        private string _text;

        public int index { get => _index; set => _index = value; }
        public string text { get => _text; set => _text = value; }
    }

    public class PanelAccountData
    {
        private List<DisplayName> displayNameList;

        /// <summary>
        /// Unlike the text lists, this list sits at the PanelTextData level rather than under each
        /// language.
        /// </summary>
        public List<DisplayName> DisplayNameList { get => displayNameList; set => displayNameList = value; }
    }

    public class DisplayName
    {
        /// <summary>
        /// Follows the same index rule as Text: an unset index reads as 0.
        /// </summary>
        private int _index;
        private string _displayName;

        public int index { get => _index; set => _index = value; }
        public string displayName { get => _displayName; set => _displayName = value; }
    }
}
