/*
 * Holds one PanelTextData behind a plain property, which starts null.
 */
namespace RalsaRa
{
    public class PanelData
    {
        private PanelTextData panelTextData;

        public PanelTextData PanelTextData { get => panelTextData; set => panelTextData = value; }
    }
}
