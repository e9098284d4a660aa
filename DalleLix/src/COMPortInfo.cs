namespace DalleLix
{
    using System.Collections.Generic;
    using System.Management;

    /// <summary>
    /// A COM port present on this machine: Name as "COM3" and Description as Windows shows the
    /// device, e.g. "USB Serial Device (COM3)".
    /// </summary>
    internal class COMPortInfo
    {
        public string Name { get; set; }
        public string Description { get; set; }

        public static List<COMPortInfo> GetCOMPortsInfo()
        {
            List<COMPortInfo> ports = new List<COMPortInfo>();
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Caption FROM Win32_PnPEntity WHERE Caption LIKE '%(COM%'"))
            {
                foreach (ManagementBaseObject device in searcher.Get())
                {
                    string caption = (string)device["Caption"];
                    int start = caption.LastIndexOf("(COM") + 1;
                    ports.Add(new COMPortInfo { Name = caption.Substring(start, caption.IndexOf(')', start) - start), Description = caption });
                }
            }
            return ports;
        }
    }
}
