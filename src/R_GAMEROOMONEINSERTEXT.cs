/*
 * Fills one stGAMEROOMINFOEXT from the buffer at construction; clear() resets it through that
 * structure's own clear().
 */
using UnityEngine;

public class R_GAMEROOMONEINSERTEXT
{
	public stGAMEROOMINFOEXT       stROOM;
	
	public R_GAMEROOMONEINSERTEXT( ByteBuffer[] bBuffer)
	{
		stROOM = new stGAMEROOMINFOEXT();
		stROOM.set(bBuffer);
	}
	~R_GAMEROOMONEINSERTEXT()
	{
	}
	public void clear()
	{
		stROOM.clear();
	}
}
