using System;
using System.Security.Cryptography;
using System.Text;

namespace RAMV.Encryption
{
	/// <summary>
	/// Encrypts the account values the template view sends to the cloud account service: AES with a
	/// key made from the application's key and the code sent beside the values (the minute of the
	/// hour), salted with the application's ID; Base64 text.
	/// </summary>
	public static class CEncryptionManager
	{
		public static string EncryptString(string sText, int iCode, string sAppID, string sAppKey)
		{
			if (string.IsNullOrEmpty(sText))
				return string.Empty;
			byte[] abSalt = Encoding.UTF8.GetBytes((sAppID ?? string.Empty).PadRight(8, '0'));
			using (Rfc2898DeriveBytes oDerive = new Rfc2898DeriveBytes((sAppKey ?? string.Empty) + iCode, abSalt, 1000))
			using (Aes oAes = Aes.Create())
			using (ICryptoTransform oTransform = oAes.CreateEncryptor(oDerive.GetBytes(32), oDerive.GetBytes(16)))
			{
				byte[] abPlain = Encoding.UTF8.GetBytes(sText);
				return Convert.ToBase64String(oTransform.TransformFinalBlock(abPlain, 0, abPlain.Length));
			}
		}
	}
}
