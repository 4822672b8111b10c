/*
 * Numeric ids for the two hash algorithms, SHA1 and MD5.
 */
using System.Security.Cryptography;

namespace Jalvelin.Common
{
	public enum SLSHashAlgorithm
	{ 
		SHA1 = 0,
		MD5 = 1
	}
}
