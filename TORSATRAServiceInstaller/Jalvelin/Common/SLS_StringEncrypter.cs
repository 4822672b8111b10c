using System;
using System.Security.Cryptography;
using System.Text;

namespace Jalvelin.Common
{
	/// <summary>
	/// Encrypts a string into printable text that can be stored as a registry string, and back.
	/// The AES key and IV are derived from a built-in passphrase, so any instance decrypts what
	/// another one encrypted.
	/// </summary>
	public class SLS_StringEncrypter
	{
		private const string PASSPHRASE = "Jalvelin.Common.SLS_StringEncrypter";
		private static readonly byte[] SALT = Encoding.ASCII.GetBytes("SLS salt");

		private byte[] m_Key;
		private byte[] m_IV;

		public SLS_StringEncrypter()
		{
			Rfc2898DeriveBytes derived = new Rfc2898DeriveBytes(PASSPHRASE, SALT, 1000);
			m_Key = derived.GetBytes(32);
			m_IV = derived.GetBytes(16);
		}

		/// <summary>
		/// Returns the UTF-8 bytes of plain, AES encrypted, as Base64.
		/// </summary>
		public string EncryptString(string plain)
		{
			byte[] data = Encoding.UTF8.GetBytes(plain);
			return Convert.ToBase64String(_transform(data, true));
		}

		/// <summary>
		/// Reverses EncryptString. Text that EncryptString did not make throws.
		/// </summary>
		public string DecryptString(string cipher)
		{
			byte[] data = Convert.FromBase64String(cipher);
			return Encoding.UTF8.GetString(_transform(data, false));
		}

		private byte[] _transform(byte[] data, bool encrypt)
		{
			using (RijndaelManaged aes = new RijndaelManaged())
			using (ICryptoTransform transform = encrypt ? aes.CreateEncryptor(m_Key, m_IV) : aes.CreateDecryptor(m_Key, m_IV))
			{
				return transform.TransformFinalBlock(data, 0, data.Length);
			}
		}
	}
}
