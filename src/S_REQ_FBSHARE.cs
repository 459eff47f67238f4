/*
 * Builds a share request, then sends it: each send takes a new index from the shared socket
 * counter and writes it, followed by three strings.
 */
using UnityEngine;

public class S_REQ_FBSHARE {
	public int nIDX;					// 패킷인덱스
	public string szMSGIDX;				// 이미지인덱스
	public string szCASECD;				// 액션코드
	public string szFACEBOOKIDNO;		// 사용자 페이스북 번호
	// 가변 이미지인덱스 + 정해진거 넣어서 보내줌
	
	public S_REQ_FBSHARE() { 	nIDX = 0; szMSGIDX = string.Empty; szCASECD = string.Empty; szFACEBOOKIDNO = string.Empty;			
	}
	
	public void send()
	{
		// Post-increment: this packet gets the counter's current value, and the next send gets the
		// one after it.
		nIDX = GameSocket.__IDX++;
		ByteBuffer _buff = new ByteBuffer();
		PKMAKER.make_Long		(_buff, nIDX);
		PKMAKER.make_String		(_buff, szMSGIDX);
		PKMAKER.make_String		(_buff, szCASECD);
		PKMAKER.make_String		(_buff, szFACEBOOKIDNO);
		
		GameSocket.WritePacket(1040, _buff.array(), _buff._nAddPos);
	}
	
	~S_REQ_FBSHARE() { }
	
	public void clear()
	{
		nIDX = 0;
		szMSGIDX = string.Empty;
		szCASECD = string.Empty;
		szFACEBOOKIDNO = string.Empty;
	}
};
