using System.Runtime.InteropServices;

namespace RAMV
{
    /// <summary>
    /// CryptoAPI declarations. CertCreateSelfSignCertificate returns zero on failure, with the
    /// reason in Marshal.GetLastWin32Error. Each context it returns must be released once through
    /// CertFreeCertificateContext. CertStrToName with a null buffer only reports the required size
    /// in pcbEncoded.
    /// </summary>
    public class Win32
    {
        /// <summary>
        /// Get the cert-context from a certificate name
        /// </summary>
        [DllImport("crypt32.dll", SetLastError = true)]
        public static extern System.IntPtr CertCreateSelfSignCertificate(System.IntPtr hProv,
            ref CERT_NAME_BLOB pSubjectIssuerBlob, uint dwFlagsm, ref CRYPT_KEY_PROV_INFO pKeyProvInfo,
            System.IntPtr pSignatureAlgorithm, System.IntPtr pStartTime, System.IntPtr pEndTime, System.IntPtr other);


        /// <summary>
        /// Get the cert-name from x.500 string(CN=Self-Signed Cert)
        /// </summary>
        [DllImport("crypt32.dll", SetLastError = true)]
        public static extern bool CertStrToName(uint dwCertEncodingType, string pszX500, uint dwStrType, System.IntPtr pvReserved, [In, Out] byte[] pbEncoded, ref uint pcbEncoded, System.IntPtr other);


        /// <summary>
        /// Releases the specified certificate context 
        /// by decreasing its reference count. 
        /// If the reference count goes to zero, 
        /// the certificate context is freed.
        /// </summary>
        /// <param name="hCertStore">Pointer to the certificate context to be freed.</param>
        [DllImport("crypt32.dll", SetLastError = true)]
        public static extern bool CertFreeCertificateContext(System.IntPtr hCertStore);
    }
}
