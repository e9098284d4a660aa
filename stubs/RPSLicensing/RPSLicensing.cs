// Stand-in for the licensing library RPSLicensing (vendor) and its licence server, which cannot be had here.
// The licence server always refuses: no licence is validated, none is available, a licence file is not
// accepted and a redeem is forbidden. No key is made. SystemInfo describes this machine, as the file a
// licence would be asked for with.
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace RPSLicensing
{
    /// <summary>The licence protection the program holds: online (LicenseController) or offline.</summary>
    public interface ILProtection
    {
    }

    public sealed class LicenseController : ILProtection
    {
        public static LicenseController SharedInstance { get; } = new LicenseController();
    }

    public sealed class OfflineLicenseController : ILProtection
    {
        public static OfflineLicenseController SharedInstance { get; } = new OfflineLicenseController();
    }

    public static class OfflineLicenseInstance
    {
        public static ILProtection LicenseControllerInstance { get; set; }
    }

    public class SystemInfo
    {
        public string MakeSysInfo()
        {
            StringBuilder info = new StringBuilder();
            info.AppendLine("MachineName=" + Environment.MachineName);
            info.AppendLine("UserDomainName=" + Environment.UserDomainName);
            info.AppendLine("OSVersion=" + Environment.OSVersion);
            info.AppendLine("ProcessorCount=" + Environment.ProcessorCount);
            info.AppendLine("Is64BitOperatingSystem=" + Environment.Is64BitOperatingSystem);
            return info.ToString();
        }
    }

    /// <summary>The licence server's client, for the configuration folder it is given.</summary>
    public class ThalesHandler
    {
        /// <summary>What ValidateLicenseAsync answers: the server refused.</summary>
        public const long LICENSE_REFUSED = 1;

        public ThalesHandler(string sConfigFolder)
        {
        }

        public Task<long> ValidateLicenseAsync() { return Task.FromResult(LICENSE_REFUSED); }

        public Task<int> GetNoOfAvailableLicenseAsync() { return Task.FromResult(0); }
    }

    public class LicenseData
    {
        public string liscenseFile;

        public Task<Tuple<bool, string>> ReadLicenseFileFromOnlineService()
        {
            return Task.FromResult(Tuple.Create(false, "The licence server refused the licence file."));
        }
    }

    public class CustomLicenseManager
    {
        public static CustomLicenseManager Instance { get; } = new CustomLicenseManager();
        public string SoftwareLicenseState { get; private set; } = "Not licensed";
        public DateTime LicenseActivationDate { get; private set; }
        public DateTime LicenseValidDate { get; private set; }

        public Task<bool> IsSoftwareLicenseAvaiable() { return Task.FromResult(false); }
    }

    public static class LicenseApiIntegration
    {
        public static Task<HttpResponseMessage> RedeemLiscence(string sProductCode, string sUser)
        {
            return Task.FromResult(new HttpResponseMessage(HttpStatusCode.Forbidden)
            {
                Content = new StringContent("{\"error\":\"refused\"}", Encoding.UTF8, "application/json")
            });
        }
    }

    public class LicenseApiResponseDTO
    {
        public RedeemReceiption RedeemReceiption { get; set; }
    }

    public class RedeemReceiption
    {
        public decimal FinalAmount { get; set; }
        public System.Collections.Generic.List<string> RedeemKeys { get; set; }
    }
}
