// Stand-in for FirmwareManagerTypeLib, the COM type library of the host program that starts the firmware
// update wizard (CFirmwareUpdate.ShowWizard). The host hands the wizard an ICommUtility, its open connection
// to the panel; the wizard registers itself with it as IFirmwareUpdate, through which the host passes on what
// the panel answers. Only the members the wizard calls or implements; compiled into FirmwareUpdate from source.
namespace FirmwareManagerTypeLib.FirmwareManagerTypeLib
{
    /// <summary>
    /// The host's connection to the panel.
    /// </summary>
    public interface ICommUtility
    {
        /// <summary>The wizard that the panel's answers go to.</summary>
        void setWizardObject(IFirmwareUpdate pWizard);

        /// <summary>Sends the bytes (a byte[]) to the panel; gives back how many went.</summary>
        int SendData(ref object pData);

        /// <summary>Closes the connection and opens it again; false when the panel cannot be reached.</summary>
        bool Reconnect();
    }

    /// <summary>
    /// The host's connection for the US1 panels' mode 2; the wizard keeps one but calls nothing on it.
    /// </summary>
    public interface ICommUtilityForMode2ForUS1Panels
    {
    }

    /// <summary>
    /// What the wizard offers the host.
    /// </summary>
    public interface IFirmwareUpdate
    {
        /// <summary>An answer (a byte[]) came from the panel.</summary>
        void DataReceived(ref object pData);
    }
}
