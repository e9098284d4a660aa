// Example: the host's part for the calls other programs make into part 011, using the program's settings.
// cameras [PANEL-TYPE]: as the panel engine does, hands a PIF object (PDUS1B_V2.clsPif) to
//   clsImportIPCameras.DisplayImportDialog for a panel type with cameras (82 by default) and prints the cameras the
//   import wrote into it, name and address; the person picks the camera file and types its password in the dialog.
// tap OPERATOR-GUID PHONE IP PORT [ACCOUNT PANEL-TYPE]: creates MessagingServiceHandler, pings the messaging service
//   for the operator and sends the shoulder tap (SendShoulderTapB450 when the account and panel type are given).
// Run: MONO_IOMAP=all mono RAMV/example/RalsaRa/bin/Debug/RalsaRaExample.exe cameras|tap ...
using System;
using System.Text;
using RalsaRa;
using RpsTLB;

static class Example
{
    [STAThread]
    static void Main(string[] args)
    {
        if (args.Length > 0 && args[0] == "tap")
        {
            Tap(args);
            return;
        }
        short panelType = args.Length > 1 ? short.Parse(args[1]) : (short)PanelConstants.PNLT_US1B;
        IPifDef pif = new PDUS1B_V2.clsPif();
        Console.WriteLine("imported: " + new clsImportIPCameras().DisplayImportDialog(ref pif, panelType));
        short camera = (short)PIF.PIF_IP_CAMERA_SETTINGS;
        for (short i = 0; i < 32; i++)
        {
            object name = null, address = null, port = null;
            short field = (short)PIFIndex.NAME;
            pif.GetParam(ref camera, ref i, ref field, ref name);
            if (name.ToString() == "")
                continue;
            field = (short)PIFIndex.IP_ADDRESS;
            pif.GetParam(ref camera, ref i, ref field, ref address);
            field = (short)PIFIndex.PORT;
            pif.GetParam(ref camera, ref i, ref field, ref port);
            Console.WriteLine("camera " + (i + 1) + ": " + name + " at " + address + ":" + port);
        }
    }

    static void Tap(string[] args)
    {
        // The sign-in host hands the handler its client id, secret and token address in three shared-memory blocks
        // named by hidden strings: without their names no host can, and only the handler's INI file gives them.
        if (Encoding.UTF8.GetString(RalsaRa.TEMP.CONSTANTS.mmas_MEMORYKEY1) == "")
            Console.WriteLine("credentials: the shared memory they are handed over in is named by hidden strings (TEMP.CONSTANTS); only RPSSelfServiceSettings.ini [API Credentials] gives them");
        MessagingServiceHandler handler = new MessagingServiceHandler();
        Console.WriteLine("ping: " + handler.Ping(args[1]));
        bool sent = args.Length > 6
            ? handler.SendShoulderTapB450(args[2], args[3], args[4], args[5], int.Parse(args[6]))
            : handler.SendShoulderTap(args[2], args[3], args[4]);
        Console.WriteLine("shoulder tap sent: " + sent);
    }
}
