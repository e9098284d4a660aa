using System.Reflection;
using System.Windows.Forms;
using Xunit.Sdk;

// The program keeps global state (open forms, message boxes, the registry, its database singleton), so test
// classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
[assembly: RAMV.Tests.FormsOnTestThread]

namespace RAMV.Tests
{
    // Mono's WindowsFormsSynchronizationContext posts every callback (the program's awaits, the tests' posted steps)
    // through one control, made on the thread that made the process's first control; xunit runs each test on a pool
    // thread of its choosing, whose message loops would never see them. So before each test that control is made
    // again on the test's thread.
    sealed class FormsOnTestThreadAttribute : BeforeAfterTestAttribute
    {
        public override void Before(MethodInfo methodUnderTest)
        {
            FieldInfo oField = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static);
            Control oControl = (Control)oField.GetValue(null);
            if (!oControl.InvokeRequired)
                return;
            oControl = new Control();
            oControl.CreateControl();
            oField.SetValue(null, oControl);
        }
    }
}
