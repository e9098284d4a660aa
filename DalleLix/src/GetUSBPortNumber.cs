namespace DalleLix
{
    using System;

    /// <summary>
    /// Finds the virtual COM port of a USB panel of the given type.
    /// </summary>
    internal class GetUSBPortNumber
    {
        public USBPanelType PanelType { get; set; }

        /// <summary>
        /// Number of the first COM port whose description names the panel type; 0 when none does.
        /// </summary>
        public int GetCOMMPort()
        {
            foreach (COMPortInfo port in COMPortInfo.GetCOMPortsInfo())
            {
                if (port.Description.Contains(PanelType.ToString()))
                    return Convert.ToInt32(port.Name.Substring(3));
            }
            return 0;
        }
    }
}
