/*
 * Turns strings into two reversible forms that share one code page. Encode wraps the text in eight
 * random characters on each side and Base64-encodes its bytes, and Decode strips them again. The
 * TripleDes methods encrypt or decrypt with a key and IV built from caller strings. Encode,
 * Decode, ValidateKey and the cipher methods first call verifyAssertion, which throws while the
 * format string still equals its default. ValidateKey checks the key and IV before either cipher
 * runs, and adjustLength fits their bytes to the cipher's sizes.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;

/// <summary>
/// This class does the encoding, decoding, encryption and decryption.
/// </summary>
internal sealed class CryptoHelper
{

	#region Variable Declarations
	/// <summary>
	/// Code page used for every string-to-byte conversion here; it is -1 until SetCodePage runs.
	/// </summary>
	private int codePage;
	private string formatString;
	private string suffix;
	private string defaultFormat = StringTable.amo(-1404632666);
	private string defaultSuffix = StringTable.amo(-1404632617);
	private string notConfiguredMessage = StringTable.amo(-1404632636);
	#endregion


	internal CryptoHelper()
	{
		codePage = -1;
		// These start from the same StringTable entries as defaultFormat and defaultSuffix, which
		// verifyAssertion treats as the unconfigured state.
		formatString = StringTable.amo(-1404632666);
		suffix = StringTable.amo(-1404632617);
	}

	/// <summary>
	/// Code page that Reset applies.
	/// </summary>
	private static int defaultCodePage = 50220;
	internal void Reset()
	{
		SetCodePage( defaultCodePage );
	}


	/// <summary>
	/// Stores the code page and moves formatString and suffix to other StringTable entries, which
	/// is what lets verifyAssertion pass.
	/// </summary>
	internal void SetCodePage(int value)
	{
		codePage = value;
		formatString = StringTable.amo(-1404632602);
		suffix = StringTable.amo(-1404632594);
	}

	// Parameter: none
	// Returns: true when configured
	// Desc:	Asserts that the current instance has been configured
	private bool verifyAssertion()
	{
		return verifyAssertion(false);
	}

	// Parameter: OPTIONAL - whether to also check external params
	// Returns: true when configured
	// Desc:	Asserts that the current instance has been configured
	private bool verifyAssertion(bool bExternal)
	{
		// With bExternal true, both formatString and suffix must differ from their defaults;
		// otherwise only formatString is checked. A failed check throws, so callers never receive
		// false.
		bool bReturn = true;

		if (bExternal == true)
		{
			if ((formatString == defaultFormat) || (suffix == defaultSuffix ))
			{
				bReturn = false;
			}
		}
		else
		{
			if (formatString == defaultFormat)
			{
				bReturn = false;
			}
		}

		if (bReturn == false)
		{
			throw new ApplicationException( notConfiguredMessage );
		}
		else
		{
			return true;
		}
	}

	internal string Encode( string data )
	{
		verifyAssertion(true);

		// Each number is formatted with formatString, has suffix appended and is cut to its first
		// eight characters, giving fixed-width padding that Decode removes by position.
		Random rand = new Random();
		int rInt = rand.Next(int.MaxValue);
		string comp = rInt.ToString( formatString ) + suffix;
		comp = comp.Substring(0, 8); 

		StringBuilder sb = new StringBuilder( comp );
		sb.Append(data);

		rInt = rand.Next(int.MaxValue);
		comp = rInt.ToString( formatString ) + suffix;
		comp = comp.Substring(0,8); 
		sb.Append( comp );

		try
		{
			// Failures in the code-page lookup or conversion return null instead of throwing.
			Encoding enc = Encoding.GetEncoding(codePage);
			byte[] bTemp = enc.GetBytes( sb.ToString() );
			return Convert.ToBase64String(bTemp);
		}
		catch (ArgumentOutOfRangeException)
		{
			return null;
		}
		catch (NotSupportedException)
		{
			return null;
		}
		catch (ArgumentNullException)
		{
			return null;
		}
	}


	internal string Decode( string data )
	{
		// Only formatString is checked here, unlike Encode, which also checks suffix.
		verifyAssertion();

		string sTemp;
		try
		{
			Encoding enc = Encoding.GetEncoding(codePage);
			byte[] bTemp = Convert.FromBase64String( data );
			sTemp = enc.GetString(bTemp);
		}
		catch (ArgumentOutOfRangeException)
		{
			return null;
		}
		catch (NotSupportedException)
		{
			return null;
		}
		catch (ArgumentNullException)
		{
			return null;
		}
		catch (FormatException)
		{
			return null;
		}

		// Empty decoded text returns empty; text shorter than the two eight-character pads returns
		// null.
		if (sTemp == null || sTemp.Length == 0)
		{
			return string.Empty;
		}
		if (sTemp.Length < 16)
		{
			return null;
		}
		// Drops both pads: a 21-character decoded string gives Substring(8, 5), its five middle
		// characters.
		return sTemp.Substring( 8, sTemp.Length - 16 );
	}


	internal string EncryptTripleDes( string data, string sToken, string sInit, out string sCheck )
	{
		verifyAssertion();
		CryptoStream cStream = null;
		MemoryStream mStream = null;
		sCheck = string.Empty;

		try
		{
			// An invalid key or IV returns null, with the reason left in sCheck.
			if ( ValidateKey( sToken, sInit, out sCheck) == false )
			{
				return null;
			}

			byte[] dPlain = Encoding.GetEncoding(codePage).GetBytes( data );
			byte[] bToken = Encoding.GetEncoding(codePage).GetBytes( sToken );
			byte[] bInit = Encoding.GetEncoding(codePage).GetBytes( sInit );

			TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();

			// adjustLength zero-pads or truncates to the provider's sizes (a 24-byte key and
			// 8-byte IV by default), so the same strings always give the same bytes for encryption
			// and decryption.
			tdes.Key = adjustLength( bToken, tdes.Key.Length );
			tdes.IV = adjustLength( bInit, tdes.IV.Length );

			mStream = new MemoryStream();
			ICryptoTransform ctTemp = tdes.CreateEncryptor();
			cStream = new CryptoStream( mStream, ctTemp, CryptoStreamMode.Write );
			cStream.Write( dPlain, 0, dPlain.Length);
			// FlushFinalBlock writes the padded last block; without it, ToArray would miss the
			// tail of the ciphertext.
			cStream.FlushFinalBlock();

			byte[] bOutput = mStream.ToArray();
			return Convert.ToBase64String(bOutput);
		}
		catch (CryptographicException e)
		{
			throw e;
		}
		catch (UnauthorizedAccessException e)
		{
			throw e;
		}
		catch (ArgumentNullException e)
		{
			throw e;
		}
		catch (Exception e)
		{
			throw e;
		}
		finally
		{
			// The streams are closed even when an exception propagates.
			if (cStream != null)
			{
				cStream.Close();
			}
			if (mStream != null)
			{
				mStream.Close();
			}
		}
	}


	internal string DecryptTripleDes( string data, string sToken, string sInit, out string sCheck )
	{
		verifyAssertion();

		StreamReader sReader = null;
		CryptoStream cStream = null;
		MemoryStream mStream = null;
		sCheck = string.Empty;

		try
		{
			if ( ValidateKey( sToken, sInit, out sCheck) == false )
			{
				return null;
			}
	
			byte[] bToken = Encoding.GetEncoding(codePage).GetBytes( sToken );
			byte[] bInit = Encoding.GetEncoding(codePage).GetBytes( sInit );
			byte[] bCipher = Convert.FromBase64String( data );

			TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();

			tdes.Key = adjustLength( bToken, tdes.Key.Length );
			tdes.IV = adjustLength( bInit, tdes.IV.Length );

			mStream = new MemoryStream( bCipher );
			ICryptoTransform ctTemp = tdes.CreateDecryptor();
			cStream = new CryptoStream( mStream, ctTemp, CryptoStreamMode.Read );
			// The reader decodes the plaintext with the same code page EncryptTripleDes used to
			// get its bytes, so text round-trips only when both sides share codePage.
			sReader = new StreamReader( cStream, Encoding.GetEncoding(codePage) );
			string sTemp = sReader.ReadToEnd();   

			return sTemp;
		}
		catch (CryptographicException e)
		{
			throw e;
		}
		catch (UnauthorizedAccessException e)
		{
			throw e;
		}
		catch (ArgumentNullException e)
		{
			throw e;
		}
		catch (Exception e)
		{
			throw e;
		}
		finally
		{
			if (sReader != null)
			{
				sReader.Close();
			}
			if (cStream != null)
			{
				cStream.Close();
			}
			if (mStream != null)
			{
				mStream.Close();
			}
		}
	}


	private byte[] adjustLength( byte[] bString, int iLength )
	{
		// The new array is zero-filled. A shorter input keeps zeros after its bytes, so a 16-byte
		// token fitted to 24 gets 8 trailing zero bytes; a longer input is cut to iLength.
		byte[] bTemp = new byte[iLength];

		if (bString.Length <= iLength)
		{
			for(int count = 0; count < bString.Length; count++ )
			{
				bTemp[count] = bString[count];
			}
			return bTemp;
		}

		Array.Copy( bString, bTemp, iLength );
		return bTemp;
	}

	internal bool ValidateKey(string sToken, string sInit, out string retVal)
	{
    	verifyAssertion();

		bool bReturn = false;
		retVal = string.Empty;

		try
		{
			// These limits count characters, not bytes; adjustLength fits the byte form later.
			if ( (sToken.Length < 16) || (sToken.Length > 24) )
			{
				retVal = Messages.KeyLengthError;
				return bReturn;
			}

			if ( (sInit.Length < 4) || (sInit.Length > 8) )
			{
				retVal = Messages.IvLengthError;
				return bReturn;
			}

			TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
			byte[] bToken = Encoding.GetEncoding(codePage).GetBytes( sToken );
			bToken = adjustLength( bToken, tdes.Key.Length );

			// The weak-key test runs on the padded key bytes, the same bytes the cipher methods
			// will use.
			if (TripleDESCryptoServiceProvider.IsWeakKey( bToken ) == true)
			{
				retVal = Messages.WeakKeyError;
				return bReturn;
			}

			bReturn = true;
			return bReturn;
		}
		catch (CryptographicException e)
		{
			throw e;
		}
		catch (UnauthorizedAccessException e)
		{
			throw e;
		}
		catch (ArgumentNullException e)
		{
			throw e;
		}
		catch (Exception e)
		{
			throw e;
		}
	}

	/// <summary>
	/// Reasons returned through ValidateKey's out parameter.
	/// </summary>
	private sealed class Messages
	{
		internal static string KeyLengthError = StringTable.amo(-1404632690);
		internal static string IvLengthError = StringTable.amo(-1404632650);
		internal static string WeakKeyError = StringTable.amo(-1404632642);
	}
}
