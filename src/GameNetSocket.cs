/*
 * Carries a game's traffic over one TCP connection. ByteBuffer is a byte array with a read
 * position (_nPos) and a write position (_nAddPos), and PKMAKER encodes and decodes
 * length-prefixed fields on it. GameSocket holds all connection state in static fields. Connect
 * must run before WritePacket or GetPacket. Outgoing packets are framed as [random
 * int][length][CryptAES ciphertext]. On the receive callback thread, receive reassembles those
 * frames from arbitrary TCP chunks, decrypts them and enqueues pooled buffers. GetPacket, on the
 * caller's side, dequeues one buffer per call under a lock and returns it to ObjectPool.
 */
using System;
using System.Net.Sockets;
using UnityEngine;
using System.Security.Cryptography;
using System.Collections.Generic;

/// <summary>
/// Valid data lies in [_nPos, _nAddPos). Reads advance _nPos and writes advance _nAddPos. When an
/// operation does not fit, it writes nothing or returns 0 rather than throwing. Multi-byte values
/// use BitConverter, so they are in the platform's byte order.
/// </summary>
public class ByteBuffer
{
	public int _nPos;//读的位置
	public int _nAddPos;//写的位置
	public byte[] _ArrayByte;
	/// <summary>
	/// Capacity of _ArrayByte, kept equal to its length by ResizeBuffer, allocate and
	/// allocateDirect. It is an instance field, so each buffer grows on its own.
	/// </summary>
	public int   MAX_BUFFER_SIZE = 32768;
	public ByteBuffer()
	{
		reset();
	}
	/// <summary>
	/// Replaces the backing array with a new one of the current capacity and rewinds both
	/// positions.
	/// </summary>
	public void reset() 
	{
		_nPos = 0;
		_nAddPos = 0;
		_ArrayByte = new byte[MAX_BUFFER_SIZE];
	}

	/// <summary>
	/// Keeps the array and its capacity and only rewinds both positions, so the old bytes remain
	/// but count as gone.
	/// </summary>
	public void clear()
	{
		_nPos = 0;
		_nAddPos = 0;
	}

	/// <summary>
	/// Only grows and copies every old byte, so pending data and both positions stay valid. For
	/// example, a capacity of 32768 asked for 40000 becomes a 40000-byte array holding the first
	/// 32768 bytes, while asking for 100 changes nothing.
	/// </summary>
	public void ResizeBuffer(int size)
	{
		if( MAX_BUFFER_SIZE<size)
		{
			byte[] buffer = _ArrayByte;
			_ArrayByte = new byte[size];
			for(int i = 0; i < MAX_BUFFER_SIZE; i++)
			{
				_ArrayByte[i] = buffer[i];
			}
			MAX_BUFFER_SIZE = size;
		}
	}

	//得到一个int
	public int getInt()
	{
		int nValue = 0;
		// Needs four unread bytes. Otherwise it returns 0 without moving the position, so a zero
		// value and a short buffer look the same to the caller.
		if(_nAddPos < _nPos + 4)
		{
			return nValue;
		}
		nValue = BitConverter.ToInt32(_ArrayByte, _nPos);
		_nPos += 4;
		return nValue;
	}
	//得到一个short
	public short getShort()
	{
		short nValue = 0;
		if(_nAddPos < _nPos + 2)
		{
			return nValue;
		}
		nValue = BitConverter.ToInt16(_ArrayByte, _nPos);
		_nPos += 2;
		return nValue;
	}
	//得到一个byte
	public byte getByte()
	{
		byte nValue = 0;
		if(_nAddPos < _nPos)
		{
			return nValue;
		}
		nValue = _ArrayByte[_nPos];
		_nPos += 1;
		return nValue;
	}

	//得到数据
	public void get(byte[] dst,int offset,int length)
	{
		// Copies length bytes from the read position into dst, advancing the position. If too few
		// unread bytes remain, it copies nothing and dst keeps its old contents.
		if(_nAddPos < _nPos + offset + length)
		{
			return;
		}
		for(int i = 0; i < length; i++)
		{
			dst[i] = _ArrayByte[_nPos];
			_nPos += 1;
		}
	}

	//得到数据
	public void getBytes(byte[] dst, int offset,int length)
	{
		// Writes into dst starting at offset. Does nothing if dst is null, too small for offset +
		// length, or the buffer holds fewer than length unread bytes.
		if(dst != null) 
		{
			if(dst.Length >= offset + length) 
			{
				if(_nAddPos >= _nPos + length) 
				{
					for(int i = 0; i < length; i++) 
					{
						dst[offset] = _ArrayByte[_nPos];
						offset ++;
						_nPos += 1;
					}
				}
			}
		}
	}

	//得到数据
	public byte[] get() 
	{
		// Returns a new copy of bytes 0 to _nAddPos, ignoring the read position, or null when
		// nothing has been written.
		if(_nAddPos == 0) {
			return null;
		}
		byte[] cur_ArrayByte = new byte[_nAddPos];
		for(int i = 0;i < _nAddPos; i++) {
			cur_ArrayByte[i] = _ArrayByte[i];
		}
		return cur_ArrayByte;
	}

	//得到数据
	public byte[] array()
	{
		if(_nAddPos == 0)
		{
			return null;
		}
		byte[] cur_ArrayByte = new byte[_nAddPos];
		for(int i = 0; i < _nAddPos; i++)
		{
			cur_ArrayByte[i] = _ArrayByte[i];
		}
		return cur_ArrayByte;
	}

	//加入数据
	public void put(byte[] scr)
	{
		// All or nothing: rejects null, empty, or input that would pass capacity. It never grows
		// the array.
		if(scr == null)
		{
			return;
		}
		if(scr.Length == 0)
		{
			return;
		}
		if(scr.Length + _nAddPos > MAX_BUFFER_SIZE)
		{
			return;
		}
		for(int i = 0; i < scr.Length; i++)
		{
			_ArrayByte[_nAddPos] = scr[i];
			_nAddPos += 1;
		}
	}

	//加入数据
	public void put(byte[] scr,int offset,int length)
	{
		if(scr == null)
		{
			return;
		}
		if(scr.Length == 0)
		{
			return;
		}
		if(scr.Length < offset + length)
		{
			return;
		}
		if(length + _nAddPos > MAX_BUFFER_SIZE)
		{
			return;
		}
		for(int i = 0; i < length; i++)
		{
			_ArrayByte[_nAddPos] = scr[i + offset];
			_nAddPos += 1;
		}
	}
	/// <summary>
	/// Same bounds checks as put, but reports the outcome as a bool and logs the two overflow
	/// cases.
	/// </summary>
	public bool addBytes(byte[] scr, int offset, int length) {
		if(scr == null) {
			return false;
		}

		if(scr.Length <= 0)
		{
			return false;
		}
		
		if(scr.Length < offset + length) {
			Debug.Log("nn> clsByteBuffer:addBytes, (offset+length) overflow..");
			return false;
		}
		
		if(length + _nAddPos > MAX_BUFFER_SIZE) {
			Debug.Log("nn> clsByteBuffer:addBytes, MAX_BUFFER_SIZE overflow..");
			return false;
		}
		
		for(int i = 0; i < length; i ++) {
			
			_ArrayByte[_nAddPos] = scr[offset];
			offset++;
			_nAddPos += 1;
		}

		return true;
	}
	/// <summary>
	/// offset is an absolute index into scr's backing array and ignores scr's own read position,
	/// which is why callers pass scr.GetCurrentPos(). The bool result is discarded.
	/// </summary>
	public void addBytes( ByteBuffer scr, int offset, int length) {
		addBytes(scr.GetBuffer(), offset, length);
	}
	//加入数据
	public void put(byte scr)
	{
		if(_nAddPos + 1 > MAX_BUFFER_SIZE)
		{
			return;
		}
        _ArrayByte[_nAddPos] = scr;
        _nAddPos += 1;
	}

	//加入数据
	public void putShort(short scr)
	{
		if(_nAddPos + 2 > MAX_BUFFER_SIZE)
		{
			return;
		}
		byte[] bytevalue = BitConverter.GetBytes(scr);
		_ArrayByte[_nAddPos] = bytevalue[0];
        _nAddPos += 1;
		_ArrayByte[_nAddPos] = bytevalue[1];
        _nAddPos += 1;
	}

	//加入数据
	public void putInt(int scr)
	{
		if(_nAddPos + 4 > MAX_BUFFER_SIZE)
		{
			return;
		}
		byte[] bytevalue = BitConverter.GetBytes(scr);
		_ArrayByte[_nAddPos] = bytevalue[0];
        _nAddPos += 1;
        _ArrayByte[_nAddPos] = bytevalue[1];
        _nAddPos += 1;
		_ArrayByte[_nAddPos] = bytevalue[2];
        _nAddPos += 1;
		_ArrayByte[_nAddPos] = bytevalue[3];
        _nAddPos += 1;
	}

	//分配空间
	public void allocateDirect(int nSize)
	{
		// Grows only when nSize exceeds capacity and then discards the old contents. A smaller
		// size keeps the larger array. Both positions are rewound either way.
		if( MAX_BUFFER_SIZE < nSize)
		{
			//清空数据空间
			_ArrayByte = new byte[nSize];
			MAX_BUFFER_SIZE = nSize;
    	}
		_nPos = 0;
		_nAddPos = 0;
	}

	//分配空间
	public void allocate(int nSize)
	{
		if( MAX_BUFFER_SIZE < nSize)
		{
			//清空数据空间
			_ArrayByte = new byte[nSize];
			MAX_BUFFER_SIZE = nSize;
		}
		_nPos = 0;
		_nAddPos = 0;
	}

	//调整指针
	public void rewind()
	{
		// Moves only the read position, so the written data can be read again.
		_nPos = 0;
	}
	//得到byte数组
	public byte[] GetBuffer()
	{
		// Returns the backing array itself, including any stale bytes past _nAddPos. Changes made
		// through it change this buffer.
		return _ArrayByte;
	}

	//得到数据有效长度
	public int GetDataSize()
	{
		int effectivelength = 0;
		effectivelength = _nAddPos - _nPos;
		return effectivelength;
	}
	//seek
	public int SetSeekPos(int seek)
	{
		_nPos += seek;
		if(_nPos < 0) 
		{
			_nPos = 0;
		}
		if(_nPos > _nAddPos)
		{
			_nPos = _nAddPos;
		}
		return _nPos;
	}

	//得到现在的位置
	public int GetCurrentPos()
	{
		return _nPos;
	}

	//得到结束位置
	public int GetEndPos()
	{
		return _nAddPos;
	}

	//异或byte
	public void xorByte(int offset,int length,byte xb)
	{
		if(_nAddPos < offset + length)
		{
			return;
		}
		for(int i = 0; i < length; i++)
		{
			_ArrayByte[offset] ^= xb;
			offset ++;
		}
	}

	//copy一个数据出来
	public void CopyBytes(int srcOffset,byte[] dst, int offset,int length)
	{
		//判断是否为空
		if(dst == null) 
		{
			return;
		}
		//判断是否会溢出
		if(dst.Length < offset + length)
		{
			return;
		}
		if(_nAddPos < srcOffset + length)
		{
			return;
		}
		for(int i = 0;i < length; i++) 
		{
			dst[offset] = _ArrayByte[srcOffset];
			offset ++;
			srcOffset ++;
		}
	}

}

/// <summary>
/// The readers take an array whose element 0 is the buffer, the same shape as
/// GameSocket.m_bytebuffer and GetPacket's parameter.
/// </summary>
public class PKMAKER
{

	public PKMAKER() {}

	public static void make_String(ByteBuffer bBuffer, string szText)
	{
		// Encoded as a one-byte count followed by the UTF-8 bytes. For example, "hé" is 3 UTF-8
		// bytes, so it is written as 3 then those bytes.
		byte[] cur_ArrayByte = System.Text.Encoding.UTF8.GetBytes(szText);
		bBuffer.put( (byte)cur_ArrayByte.Length );
		bBuffer.put( cur_ArrayByte );
	}

	public static void make_Byte(ByteBuffer bBuffer, int nByte)
	{
		bBuffer.put( (byte)nByte );
	}
	
	public static void make_ByteArray(ByteBuffer bBuffer, byte[] szText)
	{
				// Encoded as a two-byte count written with putShort, followed by the raw bytes.
				short thesize = (short)szText.Length ;
				bBuffer.putShort( thesize );
				bBuffer.put( szText );
	}

	public static void make_Long(ByteBuffer bBuffer, int nLong)
	{
		bBuffer.putInt( nLong );
	}

	public static string get_String(ByteBuffer[] bBuffer)
	{
		// Reads the one-byte count, then that many bytes, and decodes them as UTF-8.
		int cur_ArrayByte = bBuffer[0].getByte();
		byte[] cur_ArrayByte2 = new byte[cur_ArrayByte];
		bBuffer[0].get( cur_ArrayByte2,0, cur_ArrayByte );
		return System.Text.Encoding.UTF8.GetString( cur_ArrayByte2 );
	}
	
	public static byte[] get_ByteArray(ByteBuffer[] bBuffer)
	{
		// Reads the two-byte count written by make_ByteArray, then that many bytes.
		short data_num = bBuffer[0].getShort();
		byte[] get_Array = new byte[data_num];
		bBuffer[0].get( get_Array, 0, data_num );
		return get_Array;
	}

	public static int get_Byte(ByteBuffer[] bBuffer)
	{
		return bBuffer[0].getByte();
	}

	public static int get_Long(ByteBuffer[] bBuffer)
	{
		return bBuffer[0].getInt();
	}
}

public class GameSocket
{

	/// <summary>
	/// Holds 100 ByteBuffers of 32768 bytes each. receive takes them for decoded packets and
	/// GetPacket gives them back.
	/// </summary>
	private static ObjectPool<ByteBuffer> readByteBufferPool = new ObjectPool<ByteBuffer>(100);


	public static System.Net.Sockets.NetworkStream m_NetStream;
	public static System.Net.Sockets.Socket m_Socket;
	public static string m_sServerIp;
	public static int m_iServerPort;

	private static byte[] m_WriteBuffer;
	private static ByteBuffer    m_TempBuffer;
	private static ByteBuffer    m_WriteByteBuffer;
	private static int   m_iTempLength;

	private static int[]	m_iRemainLength;

	/// <summary>
	/// Only its length (250) is used, as the exclusive upper bound for the random first header int
	/// in WritePacket.
	/// </summary>
	private static byte[] m_encrypt;

	/// <summary>
	/// Filled by receive on the socket callback thread and drained by GetPacket. Both lock on the
	/// queue itself.
	/// </summary>
	private static Queue<ByteBuffer> m_ReadByteBuffer = new Queue<ByteBuffer>();
	public static bool m_bdisMessage;
	
	public static bool    isActive = false;
	
	public static int[]   m_iData;
	public static ByteBuffer[] m_bytebuffer;
	
	public static float   timer = 0.0f;


	public static long    m_lOldTime;
	public static int     m_iPingTime;
	public static long    m_lPingCheck;
	public static int     counter = 0;
	public static int     counter2 = 0;
	
	public GameSocket()
	{
	}

	public static bool m_bfaileMsg = false;

	/// <summary>
	/// 0 while the connect is pending, 1 when connected, -1 when it failed. ConnectCallback sets it
	/// and Connect polls it.
	/// </summary>
	private static int asynResult = 0;

	public static AsyncCallback m_pfnCallBack = null;
	public static AsyncCallback m_pfnCallBackWrite = null;

	/// <summary>
	/// Set back to this starting value by Connect and End, and raised by one with Plus_PacketIdx.
	/// </summary>
	public static int __IDX = 12121;

	//define 초기화
	public static void initialize()
	{
		// Runs on every Connect and sizes m_encrypt, whose length bounds the random header value.
		CryptAES.initialize();
		
		m_iTempLength = 0;
		
		m_iServerPort = 0;
		
		m_bdisMessage = false;

		m_encrypt = new byte[250];

	}

	/// <summary>
	/// Runs on a thread-pool thread. EndConnect either completes the connect or throws, and any
	/// exception sets the result to -1.
	/// </summary>
	private static void ConnectCallback(System.IAsyncResult ar)
	{
		
		try
		{

			if(ar != null)
			{
				Socket handler = (Socket) ar.AsyncState;

				if(handler != null)
				{
					handler.EndConnect(ar); 
					asynResult = 1;
				}
			}

		}
		catch(System.Exception e)
		{

			Debug.Log("ConnectCallback, #ERROR " + e.Message);
			asynResult = -1;


		}
	}

	public static void Reset_PacketIdx()
	{
		__IDX = 12121;
	}

	public static void Plus_PacketIdx()
	{
		__IDX += 1;
	}



	//서버 연결
	public static bool Connect(string serverIP, int iPort) 
	{		
		
		// A reconnect first closes the existing connection.
		if(isActive)
		{
			End();
		}

		//packet idx 초기화
		Reset_PacketIdx();
		
		initialize();
		lock(m_ReadByteBuffer) m_ReadByteBuffer.Clear();	// a new connection does not get the last one's unread packets
		
		m_iData = new int[2];
		m_bytebuffer = new ByteBuffer[1];
		m_bytebuffer[0] = new ByteBuffer();
		
		m_bfaileMsg = false;
		
		m_TempBuffer = new ByteBuffer();
		
		m_sServerIp = serverIP;
		m_iServerPort = iPort;

		asynResult = 0;

		// Addresses containing these substrings are resolved by DNS, and the first address's
		// family picks an IPv6 or IPv4 socket. If resolution fails, the IPv4 branch connects with
		// the name as given. Any other string is parsed as an IPv4 literal, and IPAddress.Parse
		// throws for a non-address; that exception is not caught here.
		if( m_sServerIp.Contains (".com") || m_sServerIp.Contains (".kr") || m_sServerIp.Contains (".net"))
		{
			System.Net.IPHostEntry ipe = null;

			try
			{
				ipe = System.Net.Dns.GetHostEntry( serverIP );
			}
			catch
			{
				ipe = null;
			}
			
			if((ipe != null) && (ipe.AddressList.Length > 0) && (ipe.AddressList[0].AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6))
			{
				m_Socket = new Socket(System.Net.Sockets.AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp ); 
				m_sServerIp = ipe.AddressList[0].ToString ();
				m_Socket.BeginConnect(m_sServerIp, m_iServerPort, ConnectCallback, m_Socket); 
			}
			else
			{
				m_Socket = new Socket(System.Net.Sockets.AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp ); 
				m_Socket.BeginConnect(m_sServerIp, m_iServerPort, ConnectCallback, m_Socket); 
			}
		}
		else
		{
				m_Socket = new Socket(System.Net.Sockets.AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp ); 
				System.Net.IPEndPoint ep = new System.Net.IPEndPoint(System.Net.IPAddress.Parse(m_sServerIp), m_iServerPort); 
	            asynResult = 0;
	            m_Socket.BeginConnect(ep, ConnectCallback, m_Socket); 
		}

		bool bResult = false; 

//        -1 : 틀림
//        1 : 성공
//         0 : 연결실패

		float fConnectResult = UnityEngine.Time.realtimeSinceStartup + 6;

		while(asynResult == 0)
		{      
			if(UnityEngine.Time.realtimeSinceStartup > fConnectResult)
			{
				Debug.Log("time check : "+ UnityEngine.Time.realtimeSinceStartup);

				break;
			}
			
		}    

        // After a timeout asynResult is still 0, which is treated like a failure, so the socket is
        // closed below.
        if(asynResult == 1)
        {
			bResult = true;
            m_WriteByteBuffer = new ByteBuffer();

        }


		m_iTempLength = 0;
		
		
		if(bResult)
		{
			
			// Writes go through this stream, while reads use BeginReceive on the socket directly.
			m_NetStream = new NetworkStream(m_Socket);

			isActive = true;
			
            string logMessage = string.Format("connect server");
			Debug.Log(logMessage);
			// Starts the first receive. DoRead starts each following one.
			WaitForData(); 
			
		}
		else
		{  
			m_Socket.Close();
			isActive = false;
		}
		

		
		m_bfaileMsg = !isActive;
		
		m_lOldTime = 0;
		m_lPingCheck = 0;
		m_iPingTime = 30;
		
		
		return isActive;
	}

	/// <summary>
	/// Each call creates its own SocketPacket with a 32768-byte buffer that remembers the socket it
	/// was issued on, which DoRead compares with m_Socket.
	/// </summary>
	private static void WaitForData()
	{
		if(m_pfnCallBack == null)
		{
			m_pfnCallBack = new AsyncCallback (DoRead);
		}

		SocketPacket theSocPkt = new SocketPacket ();
		theSocPkt.thisSocket = m_Socket;

		// Start listening to the data asynchronously
		theSocPkt.thisSocket.BeginReceive(theSocPkt.dataBuffer, 0, theSocPkt.dataBuffer.Length, SocketFlags.None, m_pfnCallBack, theSocPkt);

	}

	public class SocketPacket
	{
		public System.Net.Sockets.Socket thisSocket;
		public byte[] dataBuffer = new byte[32768];
	}
	
	private static void DoRead(IAsyncResult asyn )
	{

		// a read that ends on a socket already replaced by a new Connect must neither end the new one nor feed it the old one's packets
		SocketPacket theSockId = (SocketPacket)asyn.AsyncState;
		try
		{
			// EndReceive returns 0 when the peer closes the connection, which leads to the else
			// branch and ends the connection.
			int iRx  = theSockId.thisSocket.EndReceive (asyn);
			if (theSockId.thisSocket != m_Socket) return;

			if( iRx > 0 )
			{
				// receive runs before the next receive is issued, so chunks are processed one at a
				// time and in order.
				receive(theSockId.dataBuffer, iRx);

				WaitForData(); //콜백 계속 유지를 위해
			}
			else
			{
				Debug.Log ("DoRead : error# BytesRead = "+ iRx);
				if (theSockId.thisSocket == m_Socket) End ();
				return;
			}

		}
		catch (ObjectDisposedException)
		{
			if (theSockId.thisSocket == m_Socket) End ();
		}
		catch(SocketException se)
		{
			Debug.Log ("DoRead, #ERROR " + se.Message);
			if (theSockId.thisSocket == m_Socket) End ();
		}

	}

		
	/// <summary>
	/// Returns at once when already inactive, so repeated calls are harmless. If Shutdown throws,
	/// the catch still closes the socket. m_Socket is not set to null, so GetDisconnect keeps
	/// reporting a disconnect.
	/// </summary>
	public static void End()
	{
		if(!isActive)
		{
			return;
		}

		isActive = false;

		//packet idx 초기화
		Reset_PacketIdx();
		
		if(m_Socket != null) 
		{

			try
			{
				m_Socket.Shutdown(SocketShutdown.Both);
				m_Socket.Close();
			}

			catch(System.Exception e)
			{
				Debug.Log("End, #ERROR " + e.Message);
				if(m_Socket != null) 
				{
					m_Socket.Close();
				}
			}
		}
		
		Debug.Log("SOCKET END ...");


	}

	// 수신 큐에서 데이터를 가져온다.
	public static bool GetPacket(int[] iData, ByteBuffer[] bytebuffer)
	{


		// Returns true only when one complete packet was copied out. It returns false when
		// inactive, disconnected, the queue is empty, or the frame is short.
		if(!isActive)
		{
			return false;			
		}

		if(GetDisconnect())
		{
			End();	  
			m_bdisMessage = true;
			Debug.Log("socket disconnect");
			return false;					   
		}

		if(m_ReadByteBuffer.Count == 0)
		{
			return false;
		}
	
		bool bResult = false;

		int nCommand = 0;
		int iWast, iPacketLength, iRelict;
		ByteBuffer pushByteBuffer = null;




		lock(m_ReadByteBuffer)
		{
			pushByteBuffer = m_ReadByteBuffer.Dequeue();


		}
		
		
		// Queue entries are [copied header int][plaintext length][plaintext], as built by receive.
		// The first int is only logged.
		iWast = pushByteBuffer.getInt();
		iPacketLength = pushByteBuffer.getInt();
		
		if(iPacketLength <= 0)
		{
		}
		else
		{
			iRelict  = pushByteBuffer.GetDataSize();	

			if( iPacketLength <= iRelict )
			{
				bytebuffer[0].allocate(iPacketLength);
				
				// The first four plaintext bytes become the command. iData[1] gets the full
				// plaintext length. For example, 20 plaintext bytes give iData[1] = 20 and 16
				// bytes copied out.
				nCommand = pushByteBuffer.getInt();
				
				iData[0] = nCommand;
				
				iData[1] = iPacketLength;
				
				bytebuffer[0].clear();
				bytebuffer[0].addBytes(pushByteBuffer, pushByteBuffer.GetCurrentPos(), iRelict - 4);  //0은 프로토콜 퉁~
				
				bResult = true;

			}
			else
			{
				Debug.Log("GetPacket, #ERROR relict : " + iRelict.ToString() + ", iWast=" + iWast.ToString() + ",iPacketLength=" + iPacketLength.ToString() );
			}

		}




		// Cleared before being returned to the pool, because the pool does not reset objects.
		// receive logs a buffer that arrives with _nAddPos not 0.
		pushByteBuffer.clear();

		readByteBufferPool.ReleaseObj(pushByteBuffer);

		return bResult;	
	}
	
	private static byte[] g_BeforePacket = null;
	private static int g_nBeforeIndex = 0;
	
	private static float g_fTime = 0.0f;
	
	/// <summary>
	/// The iPacketLength argument is overwritten with the ciphertext length, so the caller's value
	/// is not used. For example, protocol 5 with a 10-byte payload gives 14 plaintext bytes, which
	/// encrypt to N bytes, and N + 8 bytes are sent.
	/// </summary>
	public static void WritePacket(int iProtocol, byte[] pPacket, int iPacketLength)
	{	
		if(!isActive)
		{	
			
			return;
		}

		
		// Once GetPacket has seen a disconnect, no more packets are sent.
		if(m_bdisMessage)
		{
			return;
		}

		try
		{
		
		
			int nW2Length;
			if( pPacket != null ) 
			{
				nW2Length = 4 + pPacket.Length;
			}
			else
			{
				nW2Length = 4;
			}

			byte[] pIntToByte = BitConverter.GetBytes(iProtocol);
			byte[] pPacket2 = new byte[nW2Length];
			
			for( int i=0;i<4;++i)
			{
				pPacket2[i] = pIntToByte[i];
			}
			
			if( pPacket != null ) 
			{
				for( int i=0;i<pPacket.Length;++i)
				{
					pPacket2[4+i] = pPacket[i];
				}
			}
			

			pPacket2 = CryptAES.encrypt(pPacket2);
			// A null result from encryption drops the packet without an error.
			if(pPacket2 == null)
			{
				return;
			}

			iPacketLength = pPacket2.Length;
			int iWriteLength = 8 + iPacketLength;

			// The lock keeps callers on different threads from sharing the one write buffer at the
			// same time.
			lock(m_WriteByteBuffer)
			{

				m_WriteByteBuffer.allocate(iWriteLength);

				m_WriteByteBuffer.rewind();
				System.Random bytegenerate = new System.Random();
				// The header's first int is random in [0, 250). The receiving side here carries it
				// along unchanged.
				int bytenumber = bytegenerate.Next(m_encrypt.Length);
				
				m_WriteByteBuffer.putInt(bytenumber);
				m_WriteByteBuffer.putInt(iPacketLength);
				
				if(iPacketLength > 0)
				{
					m_WriteByteBuffer.put(pPacket2, 0, iPacketLength);
				}
				
				// array() returns a new copy, so BeginWrite keeps its own bytes while
				// m_WriteByteBuffer is cleared for reuse.
				m_WriteBuffer = m_WriteByteBuffer.array();

				if(m_pfnCallBackWrite == null)
				{
					m_pfnCallBackWrite = new AsyncCallback(DoWrite);
				}

				m_NetStream.BeginWrite(m_WriteBuffer, 0, m_WriteBuffer.Length, m_pfnCallBackWrite, m_NetStream);

				m_WriteByteBuffer.clear();
				m_WriteBuffer = null;
			}
		}


		catch(System.Exception e)
		{
			
			Debug.Log("send packet error!!!!!, " + e.Message );

            End();
		}
	
	}

	/// <summary>
	/// Completes an asynchronous write. Any failure ends the connection.
	/// </summary>
	private static void DoWrite(System.IAsyncResult ar)
	{
		
		try
		{
			NetworkStream theStream = (NetworkStream)ar.AsyncState;

			lock(theStream)
			{
				theStream.EndWrite(ar);
			}
		}
		
		catch(System.Exception e)
		{
			
			Debug.Log("do write => send packet error!!!!!" + e.Message);
            End();
		}
		
	}




	/// <summary>
	/// Rebuilds frames of [int][length][ciphertext] from arbitrary TCP chunks. Bytes left from the
	/// previous call in m_TempBuffer are joined with the new chunk, each complete frame is
	/// decrypted and queued, and any incomplete tail is stored again. For example, 5 left-over
	/// bytes plus 30 new ones make 35; a first frame of length 20 uses 28, and the 7 left (fewer
	/// than 8) are kept.
	/// </summary>
	public static void receive( byte[] readbuffer, int recvsize)
	{	
		if(!isActive)
		{
			return;			
		}

		
		if(m_bdisMessage)
		{
			return;				   
		}



		if(recvsize <= 0)
		{
			return;
		}
		try
		{
			int thisLength;


			int recv_packetsize = recvsize;	

			m_iTempLength = m_TempBuffer.GetDataSize();
			int total_packetsize = m_iTempLength + recv_packetsize;

			// Fewer bytes than one header, so everything is stored to wait for more data.
			if(total_packetsize < 8)
			{
				m_TempBuffer.addBytes(readbuffer, 0, recv_packetsize);
				
				return;
			}

			// 임시저장

			ByteBuffer tempbytebuffer = new ByteBuffer();
			tempbytebuffer.allocateDirect( total_packetsize );
			if(m_iTempLength > 0)
			{
				tempbytebuffer.addBytes(m_TempBuffer.GetBuffer(), 0, m_iTempLength);
			}


			//temp 클리어
			m_iTempLength = 0;
			m_TempBuffer.clear();

			tempbytebuffer.addBytes(readbuffer, 0, recv_packetsize);



			int theRemain = tempbytebuffer.getInt();

			thisLength = tempbytebuffer.getInt();

			// The header is only peeked at; rewinding leaves the read position at the frame's
			// start.
			tempbytebuffer.SetSeekPos(-8); //원상태로 돌린다. 남아있는 long값때문에 -8 만큼

			if(!IsValidPacketLength(thisLength))
			{
				return;
			}



			//데이터 부족
			if(thisLength + 8 > total_packetsize)
			{
				//데이터 저장
				if(total_packetsize > 0)
				{
					m_TempBuffer.ResizeBuffer(total_packetsize + 12);
					m_TempBuffer.addBytes(tempbytebuffer.GetBuffer(), 0, total_packetsize);
				}
				else
				{
					total_packetsize = 0;
				}
				
				m_iTempLength = total_packetsize;

				return;
			}

			//패킷 나누기
			int nW1Length = thisLength + 8;
			while(nW1Length <= total_packetsize)
			{		
				ByteBuffer pushByteBuffer = readByteBufferPool.GetObj();

				// m_TempBuffer also serves as scratch space for the ciphertext and is grown to fit
				// it before the copy.
				m_TempBuffer.ResizeBuffer(thisLength);

				// The ciphertext starts 8 bytes past the frame's start, right after the header.
				tempbytebuffer.CopyBytes( tempbytebuffer.GetCurrentPos() + 8, m_TempBuffer.GetBuffer(), 0 ,  thisLength);

				byte[] theArray = CryptAES.decrypt(m_TempBuffer.GetBuffer(), thisLength);

				m_TempBuffer.clear();

				// The queued header carries the decrypted length, so GetPacket compares it against
				// the plaintext size, not the ciphertext size.
				byte[] oLength = BitConverter.GetBytes(theArray.Length);
				
				if(pushByteBuffer._nAddPos != 0)
				{
					Debug.Log("=== pushByteBuffer._nAddPos != 0 ");
				}
				
				pushByteBuffer.allocate(theArray.Length + 8);
				pushByteBuffer.addBytes(tempbytebuffer, tempbytebuffer.GetCurrentPos(), 4); //long
				pushByteBuffer.addBytes(oLength, 0, 4);//length
				pushByteBuffer.addBytes(theArray, 0, theArray.Length); // packet
				
				

				// Relative move past the whole frame (header plus ciphertext) to the next frame's
				// start.
				tempbytebuffer.SetSeekPos(nW1Length);

				lock(m_ReadByteBuffer)
				{
					m_ReadByteBuffer.Enqueue(pushByteBuffer);
				}

				total_packetsize -= nW1Length;

				//데이터 처리가 완료된 경우
				if(total_packetsize < 8)
				{
					if(total_packetsize > 0)
					{
						m_TempBuffer.addBytes(tempbytebuffer, tempbytebuffer.GetCurrentPos(), total_packetsize);
					}
					else
					{
						total_packetsize = 0;
					}
					m_iTempLength = total_packetsize;

					return;
				}
				
				
				theRemain = tempbytebuffer.getInt();
				thisLength = tempbytebuffer.getInt();
				tempbytebuffer.SetSeekPos(-8);

				if(!IsValidPacketLength(thisLength))
				{
					return;
				}

				nW1Length = thisLength + 8;

				if(nW1Length > total_packetsize)
				{
					if(total_packetsize > 0)
					{
						m_TempBuffer.ResizeBuffer(total_packetsize + 12);
						m_TempBuffer.addBytes(tempbytebuffer, tempbytebuffer.GetCurrentPos(), total_packetsize);
					}
					else
					{
						total_packetsize = 0;
					}

					m_iTempLength = total_packetsize;

					return;
				}


			}
		}
		
		catch(System.Exception e)
		{
			
			Debug.Log("wooriNetInven:wooriReceive, " + e.Message);
		}
	}
	
	/// <summary>
	/// Rejects negative lengths. The upper bound keeps length + 8 from overflowing int. On
	/// rejection it drops the buffered bytes and ends the connection, so later data is never parsed
	/// from the middle of a frame.
	/// </summary>
	private static bool IsValidPacketLength(int length)
	{
		if(length >= 0 && length <= int.MaxValue - 8)
		{
			return true;
		}
		Debug.Log("receive, #ERROR invalid packet length : " + length.ToString());
		m_TempBuffer.clear();
		m_iTempLength = 0;
		End();
		return false;
	}

	/// <summary>
	/// Socket.Connected reflects the state as of the socket's last operation.
	/// </summary>
	public static bool GetDisconnect()
	{
		if(m_Socket == null)
		{
			return true;
		}
		
		return (!m_Socket.Connected);

	}




}
	
/// <summary>
/// A pool used as a stack (last in, first out) under a lock. GetObj creates a new object when the
/// pool is empty. ReleaseObj stores objects as they are, so callers must reset them first.
/// </summary>
public class ObjectPool<T>
where T : new()
{
	private List<T> poolList = new List<T>();
	
	public ObjectPool(int initPoolSize)
	{
		for(var index = 0; index < initPoolSize; ++index)
		{
			poolList.Add(new T());
		}
	}
	
	public T GetObj()
	{
		lock(poolList)
		{
			if(poolList.Count < 1)
			{
				return new T();
			}
			
			var reusable = poolList[poolList.Count - 1];
			
			poolList.RemoveAt(poolList.Count - 1);
			
			return reusable;
		}
	}
	
	public void ReleaseObj(T obj)
	{
		lock(poolList)
		{
			poolList.Add(obj);
		}
	}
}
