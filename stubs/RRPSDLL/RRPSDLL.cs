// Stand-in for the RRPSDLL library (vendor) the firmware tab names one file of: the list of firmware files the
// unattended firmware send has, in the program's data folder. The library cannot be had; only its file name
// is named here, and the tab shows its bulk-send buttons when that file is there.
namespace RRPSDLL
{
    public static class Constants
    {
        public const string FILENAMETXT = "FirmwareFileNames.txt";
    }
}
