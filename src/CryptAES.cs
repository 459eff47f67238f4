/*
 * Static AES helper: initialize builds one RijndaelManaged with a 256-bit key, the 16-byte IV and
 * PKCS7 padding, and each encrypt or decrypt call makes a fresh transform from it and processes
 * one buffer.
 */
using UnityEngine;
using System.Security.Cryptography;

public class CryptAES
{
	private static RijndaelManaged rm;
	// placeholder key (32 bytes), replace with the real one
	private static byte[] key = {0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00};
	// placeholder IV (16 bytes), replace with the real one
	private static byte[] IV = {0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00};
	public static bool bInitialized = false;

	public static void initialize()
	{
		if (bInitialized)
		{
			return;
		}

		bInitialized = true;
		// encrypt and decrypt dereference rm, so initialize has to run first; later calls return
		// at the guard.
		rm = new RijndaelManaged();
		rm.KeySize		= 256;
		rm.Padding	= PaddingMode.PKCS7;
		rm.Key = key;
		rm.IV = IV;
	}

	public static byte[] encrypt(byte[] plainTextBytes)
	{
		ICryptoTransform encryptor = rm.CreateEncryptor();
		// PKCS7 always adds 1 to 16 bytes, so 20 bytes of input give 32 and 16 give 32.
		byte[] retVal = encryptor.TransformFinalBlock(plainTextBytes, 0, plainTextBytes.Length);
		return retVal;
	}

	public static byte[] encrypt(byte[] plainTextBytes, int length)
	{
		ICryptoTransform encryptor = rm.CreateEncryptor();
		byte[] retVal = encryptor.TransformFinalBlock(plainTextBytes, 0, length);
		return retVal;
	}

	public static byte[] decrypt(byte[]sourceBytes)
	{
		ICryptoTransform decryptor = rm.CreateDecryptor();
		byte[] retVal = decryptor.TransformFinalBlock(sourceBytes, 0, sourceBytes.Length);
		return retVal;
	}

	public static byte[] decrypt(byte[]sourceBytes, int length)
	{
		ICryptoTransform decryptor = rm.CreateDecryptor();
		// Only the first length bytes are decrypted, and that count must be a multiple of the
		// 16-byte block.
		byte[] retVal = decryptor.TransformFinalBlock(sourceBytes, 0, length);
		return retVal;
	}
}
