namespace DalleLix
{
    using System.Windows.Forms;

    /// <summary>
    /// Picks the device arrivals and removals out of the messages a window receives and raises
    /// USBChangeOccurred for each.
    /// </summary>
    internal class DetectUSBChange
    {
        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;

        public delegate void DriveDetectorEventHandler(object sender, DriveDetectorEventArgs e);
        public event DriveDetectorEventHandler USBChangeOccurred;

        public void WndProc(ref Message m)
        {
            if (m.Msg == WM_DEVICECHANGE && USBChangeOccurred != null)
            {
                int change = m.WParam.ToInt32();
                if (change == DBT_DEVICEARRIVAL || change == DBT_DEVICEREMOVECOMPLETE)
                    USBChangeOccurred(this, new DriveDetectorEventArgs());
            }
        }
    }
}
