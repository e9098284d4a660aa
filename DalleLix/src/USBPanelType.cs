namespace DalleLix
{
    /// <summary>
    /// Panel types reachable over a USB virtual COM port
    /// </summary>
    public enum USBPanelType
    {
        /// <summary>
        /// Explicit values keep the numbering stable for COM clients.
        /// </summary>
        US1B = 0,
        US1A = 1
    }
}
