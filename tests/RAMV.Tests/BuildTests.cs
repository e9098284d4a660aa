using Xunit;

namespace RAMV.Tests
{
    public class BuildTests
    {
        [Fact]
        public void PanelTypeNamesTheUsbPanels()
        {
            Assert.True(System.Enum.GetNames(typeof(DalleLix.USBPanelType)).Length > 0);
        }
    }
}
