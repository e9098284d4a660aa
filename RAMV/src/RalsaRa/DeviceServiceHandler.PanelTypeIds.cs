/*
 * Gives DeviceServiceHandler a private enum of six panel models with explicit integer ids 77 to
 * 82. B6512 takes 82, after B3512, rather than sitting next to B5512.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GraphQL.Client;
using GraphQL.Common.Request;
using System.Security.Cryptography;
using System.Dynamic;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace RalsaRa
{
    public partial class DeviceServiceHandler
    {
        private enum ePanelTypeId
        {
            B9512G = 77,
            B8512G = 78,
            B5512 = 79,
            B4512 = 80,
            B3512 = 81,
            B6512 = 82,
        }
    }
}
