using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace RAMV.Encryption
{
	/// <summary>
	/// Encrypts the secrets the program stores (operator and database passwords, credentials,
	/// exported values) to Base64 text, and back. AES with a key and IV derived from the program's
	/// own pass phrase, so text encrypted on one machine decrypts on another.
	/// </summary>
	public class CCrypt
	{
		private const string PASS_PHRASE = "RAMV.Encryption.CCrypt";
		private static readonly byte[] SALT = Encoding.ASCII.GetBytes("RAMVSalt");

		private readonly byte[] m_abKey;
		private readonly byte[] m_abIV;

		public CCrypt()
		{
			using (Rfc2898DeriveBytes oDerive = new Rfc2898DeriveBytes(PASS_PHRASE, SALT, 1000))
			{
				m_abKey = oDerive.GetBytes(32);
				m_abIV = oDerive.GetBytes(16);
			}
		}

		/// <summary>
		/// An empty or null text gives an empty string.
		/// </summary>
		public string EncryptString(string sText)
		{
			if (string.IsNullOrEmpty(sText))
				return string.Empty;
			using (Aes oAes = Aes.Create())
			using (ICryptoTransform oTransform = oAes.CreateEncryptor(m_abKey, m_abIV))
			{
				byte[] abPlain = Encoding.UTF8.GetBytes(sText);
				return Convert.ToBase64String(oTransform.TransformFinalBlock(abPlain, 0, abPlain.Length));
			}
		}

		/// <summary>
		/// An empty or null text gives an empty string; text that EncryptString did not make throws
		/// (FormatException or CryptographicException).
		/// </summary>
		public string DecryptString(string sText)
		{
			if (string.IsNullOrEmpty(sText))
				return string.Empty;
			using (Aes oAes = Aes.Create())
			using (ICryptoTransform oTransform = oAes.CreateDecryptor(m_abKey, m_abIV))
			{
				byte[] abCipher = Convert.FromBase64String(sText);
				return Encoding.UTF8.GetString(oTransform.TransformFinalBlock(abCipher, 0, abCipher.Length));
			}
		}
	}
}
