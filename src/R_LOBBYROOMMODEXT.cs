/*
 * Fills one stGAMEROOMINFOEXT from the buffer; clear() hands the reset to its own clear().
 */
using UnityEngine;

public class R_LOBBYROOMMODEXT
{
	public stGAMEROOMINFOEXT       stROOM;
	
	public R_LOBBYROOMMODEXT( ByteBuffer[] bBuffer)
	{
		stROOM = new stGAMEROOMINFOEXT();
		stROOM.set(bBuffer);
	}
	~R_LOBBYROOMMODEXT()
	{
	}
	public void clear()
	{
		stROOM.clear();
	}
}
