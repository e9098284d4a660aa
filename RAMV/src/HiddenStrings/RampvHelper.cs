namespace RAMV
{
    /// <summary>
    /// Accessor for strings the program keeps hidden: it is handed what build2.buildstr gives back. Nothing is
    /// decoded here: Get gives back an empty string (see the README for the jobs that lack a string for it).
    /// </summary>
    public static class RampvHelper
    {
        public static string Get(string sKey) { return string.Empty; }
    }
}
