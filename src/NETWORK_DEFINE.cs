/*
 * Shared constants: a 32768-byte maximum buffer length and a queue limit of 100.
 */
using UnityEngine;

public class NETWORK_DEFINE
{
	public const int MAX_BUFFER_LENGTH = 32768;
	public const int MAX_QUEUE = 100;
}
