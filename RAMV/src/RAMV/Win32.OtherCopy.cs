using RAMV.GlobalSettings;
using RalsaRa;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace RAMV
{
    /// <summary>
    /// P/Invoke declarations for crypt32.dll certificate calls. SetLastError = true lets a caller
    /// read the Win32 error with Marshal.GetLastWin32Error after a failed call. A certificate
    /// context returned by CertCreateSelfSignCertificate is released with
    /// CertFreeCertificateContext.
    /// </summary>
    public class Win32
    {
        // Create self-signed public certificates
        // Golabl functions for .NET CLR, https://msdn.microsoft.com/en-us/library/windows/desktop/aa382360(v=vs.85).aspx
        [System.Runtime.InteropServices.DllImport("crypt32.dll", SetLastError = true)]
        public static extern IntPtr CertCreateSelfSignCertificate(IntPtr hProv, ref CERT_NAME_BLOB pSubjectIssuerBlob, uint dwFlagsm, ref CRYPT_KEY_PROV_INFO pKeyProvInfo, IntPtr pSignatureAlgorithm, IntPtr pStartTime, IntPtr pEndTime, IntPtr other);

        // Initializes a CERT_NAME_BLOB structure from the certificate subject or issuer distinguished name (DNS) string.
        // Certificate string conversion and dataype decoding function, https://msdn.microsoft.com/en-us/library/windows/desktop/aa376426(v=vs.85).aspx
        [System.Runtime.InteropServices.DllImport("crypt32.dll", SetLastError = true)]
        public static extern bool CertStrToName(uint dwCertEncodingType, string pszX500, uint dwStrType, IntPtr pvReserved, [In, Out] byte[] pbEncoded, ref uint pcbEncoded, IntPtr other);

        // Release cerfiticate
        [DllImport("crypt32.dll", SetLastError = true)]
        public static extern bool CertFreeCertificateContext(IntPtr hCertStore);
    }
}
