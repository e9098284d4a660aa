/*
 * Exposes an empty, stateless class under a fixed COM ProgId.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace NET_PegLocate
{
    [ProgId("clsLocate_NET.clsLocate")]
    public class clsLocate
    {
        public clsLocate()
        {
        }
    }
}
