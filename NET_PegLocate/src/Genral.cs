namespace NET_PegLocate
{
    /// <summary>
    /// The general module whose enums clsPanel's fields are typed with. eUnattendedStatus holds the
    /// Panel table's UnattendedStatus value; nothing here names one of its values.
    /// </summary>
    internal static class Genral
    {
        public enum eUnattendedStatus
        {
        }
    }
}
