/*
 * Creates a new import form per call and forwards the panel definition and type to it, returning
 * its boolean result.
 */
using RpsTLB;

namespace RalsaRa
{
    public class clsImportIPCameras
    {
        public bool DisplayImportDialog(ref IPifDef oPifDef, short panelType)
        {
            frmImportIPCameras pFormImportConfiguration = new frmImportIPCameras();
            // Passing oPifDef by reference lets the form replace the caller's definition object,
            // not just modify it.
            return pFormImportConfiguration.DisplayCameraSettingsImport(ref oPifDef, panelType);
        }
    }
}
