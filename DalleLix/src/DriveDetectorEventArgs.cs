namespace DalleLix
{
    using System;

    /// <summary>
    /// Arguments of DetectUSBChange.USBChangeOccurred; the handler reads none.
    /// </summary>
    internal class DriveDetectorEventArgs : EventArgs
    {
    }
}
