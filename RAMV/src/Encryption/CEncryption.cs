namespace RAMV.Encryption
{
	/// <summary>
	/// The name the XML import uses for the program's encryption: the same as CCrypt, so it reads
	/// back what the export wrote.
	/// </summary>
	public class CEncryption : CCrypt
	{
	}
}
