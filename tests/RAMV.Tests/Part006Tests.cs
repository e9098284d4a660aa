using System;
using System.Linq;
using System.Reflection;
using Xunit;

namespace RAMV.Tests
{
    public class Part006Tests
    {
        [Fact]
        public void NewPanelStartsWithEmptyTextAndNoLock()
        {
            // clsPanel is looked up by name in clsLocate's assembly. Passing true lets a
            // non-public parameterless constructor be used.
            Type type = typeof(NET_PegLocate.clsLocate).Assembly.GetType("NET_PegLocate.clsPanel");
            object panel = Activator.CreateInstance(type, true);
            // Only public fields of type string are checked.
            foreach (FieldInfo field in type.GetFields().Where(f => f.FieldType == typeof(string)))
                Assert.Equal("", field.GetValue(panel));
            Assert.False((bool)type.GetProperty("Locked").GetValue(panel));
            Assert.Equal("", type.GetProperty("LockFileName").GetValue(panel));
            Assert.Equal("", type.GetProperty("UnlockFileName").GetValue(panel));
        }
    }
}
