/*
 * Reads a count from the buffers, then fills that many room-detail entries in order; clear resets
 * each entry before emptying the list.
 */
using System.Collections.Generic;

public class R_ROOMDETAIL_LIST_ADD
{
	public List<stROOM_DETAIL> lROOMS;

	public R_ROOMDETAIL_LIST_ADD(ByteBuffer[] bBuffer)
	{
		int num = 0;
		this.lROOMS = new List<stROOM_DETAIL>();
		num = PKMAKER.get_Long(bBuffer);
		// A count of zero or below leaves the list empty.
		for (int i = 0; i < num; i++)
		{
			stROOM_DETAIL stROOM_DETAIL = new stROOM_DETAIL();
			stROOM_DETAIL.set(bBuffer);
			this.lROOMS.Add(stROOM_DETAIL);
		}
	}

	~R_ROOMDETAIL_LIST_ADD()
	{
	}

	public void clear()
	{
		for (int i = 0; i < this.lROOMS.Count; i++)
		{
			stROOM_DETAIL stROOM_DETAIL = this.lROOMS[i];
			stROOM_DETAIL.clear();
		}
		this.lROOMS.Clear();
	}
}
