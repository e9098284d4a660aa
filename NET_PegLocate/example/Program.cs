using System;
using System.Reflection;
using System.Runtime.InteropServices;

// Creates the classes the way a COM client does: clsLocate by its ProgId (the registration regasm
// writes, looked up here in the assembly, as Mono has no COM activation), clsPanel by class name,
// late bound; then reads clsPanel's members by name, as IDispatch would.
static class Program
{
    static void Main()
    {
        Assembly lib = Assembly.Load("NET_PegLocate");
        foreach (Type t in lib.GetTypes())
        {
            ProgIdAttribute progId = t.GetCustomAttribute<ProgIdAttribute>();
            if (progId != null && progId.Value == "clsLocate_NET.clsLocate")
                Console.WriteLine("clsLocate_NET.clsLocate -> " + Activator.CreateInstance(t));
        }
        object panel = Activator.CreateInstance(lib.GetType("NET_PegLocate.clsPanel"), true);
        Console.WriteLine("clsPanel: " + panel);
        foreach (string name in new[] { "szGUID", "sName", "sRemoteHost", "lPanelTypeID", "bActive", "Locked", "LockFileName" })
        {
            object value = panel.GetType().InvokeMember(name, BindingFlags.GetField | BindingFlags.GetProperty, null, panel, null);
            Console.WriteLine("  " + name + " = " + (value == null ? "null" : "'" + value + "'"));
        }
    }
}
