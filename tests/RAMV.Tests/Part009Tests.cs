using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using Microsoft.Win32;
using RPSServicePack;
using Xunit;

namespace RAMV.Tests
{
    // The installer reads the working directory and HKLM, so these run alone.
    [CollectionDefinition("Part009", DisableParallelization = true)]
    public class Part009Collection { }

    [Collection("Part009")]
    public class Part009Tests : IDisposable
    {
        /// <summary>
        /// Kept under HKLM; Dispose removes the values Open writes here.
        /// </summary>
        const string Key = "SOFTWARE\\Ixdalin\\RPS\\Setup";
        static readonly string[] Files = { "RAMV/Bin/RAMVMain.exe", "RAMV/Bin/Interop.PDUS1A.dll", "RAMV/Bin/Interop.PDUS1B_V2.dll",
            "Lib/PDUS1A.dll", "Lib/PDUS1B_V2.dll", "PegDefs/B6512PRS.peg", "PegDefs/B8512PRS.peg", "PegDefs/B9512PRS.peg",
            "US1A_1033.chm", "US1B_1033_B6512.chm" };
        readonly string root = Path.Combine(Path.GetTempPath(), "sp" + Guid.NewGuid().ToString("N"));
        readonly string oldDir = Environment.CurrentDirectory;
        string Install => Path.Combine(root, "RPS");
        string Setup => Path.Combine(root, "work", "Setup");
        string Log => File.ReadAllText(Path.Combine(Install, "Logs", "RPSInstallation.Log"));

        public Part009Tests()
        {
            foreach (string dir in new[] { "RAMV/Bin", "Lib", "PegDefs", "Logs" })
                Directory.CreateDirectory(Path.Combine(Install, dir));
            Directory.CreateDirectory(Setup);
            foreach (string file in Files)
            {
                File.WriteAllText(Path.Combine(Install, file), "old");
                File.WriteAllText(Path.Combine(Setup, Path.GetFileName(file)), "new");
            }
            // The service pack's RAMVMain.exe carries the file version uninstall looks for.
            AssemblyBuilder exe = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("RAMVMain"), AssemblyBuilderAccess.Save, Setup);
            exe.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyFileVersionAttribute).GetConstructor(new[] { typeof(string) }), new object[] { "0.5.8495.22257" }));
            exe.DefineVersionInfoResource();
            exe.DefineDynamicModule("RAMVMain.exe", "RAMVMain.exe");
            exe.Save("RAMVMain.exe");
            // The setup folder is then found as "Setup" relative to this directory.
            Environment.CurrentDirectory = Path.Combine(root, "work");
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = oldDir;
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Key))
                foreach (string name in new[] { "RPSPath", "VERSION", "Code" })
                    key.DeleteValue(name, false);
            Directory.Delete(root, true);
        }

        ServicePack Open(string version)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Key))
            {
                key.SetValue("RPSPath", Install);
                key.SetValue("VERSION", version);
                key.SetValue("Code", "F1");
            }
            ServicePack form = new ServicePack();
            Call(form, "ServicePack_Load");
            return form;
        }

        // Runs one of the form's handlers, closing each message box it shows.
        static void Call(ServicePack form, string handler)
        {
            Timer timer = new Timer { Interval = 100 };
            // Boxes are matched by type name. The list is copied first because closing a form
            // changes Application.OpenForms.
            timer.Tick += (s, e) => { foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList()) box.Close(); };
            timer.Start();
            // Handlers are private and take (sender, EventArgs), so they are invoked by reflection
            // with a null sender.
            typeof(ServicePack).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            timer.Dispose();
        }

        string Read(string file) => File.ReadAllText(Path.Combine(Install, file));
        /// <summary>
        /// The backup takes "614" before the extension: "RAMV/Bin/RAMVMain.exe" becomes
        /// "RAMV/Bin/RAMVMain614.exe".
        /// </summary>
        string Backup(string file) => Path.Combine(Install, Path.ChangeExtension(file, null) + "614" + Path.GetExtension(file));

        [Fact]
        public void InstallBacksUpAndReplacesTheFiles()
        {
            Call(Open("6.14.001"), "btnservicepack_Click");
            foreach (string file in Files)
            {
                Assert.Equal(File.ReadAllBytes(Path.Combine(Setup, Path.GetFileName(file))), File.ReadAllBytes(Path.Combine(Install, file)));
                Assert.Equal("old", File.ReadAllText(Backup(file)));
            }
            Assert.Contains("RPS 6.14 SP1 Installed Successfully.", Log);
        }

        [Fact]
        public void UninstallRestoresTheBackups()
        {
            Call(Open("6.14.001"), "btnservicepack_Click");
            // A new form, loaded again from the registry, reverts the service pack.
            Call(Open("6.14.001"), "btnrevertservicepack_Click");
            foreach (string file in Files)
            {
                Assert.Equal("old", Read(file));
                Assert.False(File.Exists(Backup(file)));
            }
            Assert.Contains("RPS 6.14 SP1 Uninstalled Successfully.", Log);
        }

        [Fact]
        public void OtherVersionIsRefused()
        {
            ServicePack form = Open("6.13.001");
            // Version 6.13 leaves the install button disabled. The handler is still called
            // directly, and the files must stay unchanged.
            Assert.False(((Button)typeof(ServicePack).GetField("btnservicepack", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Enabled);
            Call(form, "btnservicepack_Click");
            Assert.All(Files, file => Assert.Equal("old", Read(file)));
        }

        [Fact]
        public void MissingSetupFolderIsRefused()
        {
            // Without the setup folder the install must change nothing and only log the refusal.
            Directory.Delete(Setup, true);
            Call(Open("6.14.001"), "btnservicepack_Click");
            Assert.All(Files, file => Assert.Equal("old", Read(file)));
            Assert.Contains("Required files are not available to Replace in Bin folder", Log);
        }
    }
}
