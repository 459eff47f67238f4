/*
 * Builds two nested records from one buffer, the user-info record first and the extended record
 * second, with each read continuing where the previous one stopped.
 */
using UnityEngine;

public class R_INFO_USERINFOREQ
{
	public stINFO_USERINFO stUSERINFO;
	public stINFO_USERINFOEXT stUSERINFOEXT;
	public R_INFO_USERINFOREQ(ByteBuffer[] bBuffer)
    {
		stUSERINFO = new stINFO_USERINFO();
		stUSERINFO.set(bBuffer);
		stUSERINFOEXT = new stINFO_USERINFOEXT();
		stUSERINFOEXT.set(bBuffer);
    }

    ~R_INFO_USERINFOREQ()
    {

    }

    public void clear()
    {
		stUSERINFO.clear();
		stUSERINFOEXT.clear();
    }
}
