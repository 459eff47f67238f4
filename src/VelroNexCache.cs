using UnityEngine;


/// <summary>
/// Fixed 100-slot texture cache keyed by name; a slot counts as free when tex is null, and lookups
/// refresh accessTime for eviction.
/// </summary>
public class VelroNexCache 
{
	#region 멤버변수
	public struct stCacheTex
	{
		public string name;
		public Texture tex;
		public float accessTime;
	};
	private const int MAX_TEX = 100;
	private static bool bInitialize = false;
	#endregion
	
	
	public static stCacheTex[]  texList = null;
	public static void TexListReset()
	{
		if(bInitialize) return;
		bInitialize = true;
		
		texList = new stCacheTex[MAX_TEX];
		
		for(int i=0 ; i<MAX_TEX ; i++)
		{
			texList[i].name = string.Empty;
			texList[i].tex = null;
		}
	}
	
	/// <summary>
	/// TexListGetIndex 성공시 해당 배열값 return 실패시 -1을 반환 
	/// </summary>
	public static int TexListGetIndex(string name)
	{

		if(texList == null) 
		{	
			// The first call only allocates the table and reports a miss, even when a name is
			// given.
			TexListReset();
			return -1;
		}
		
		if(name == null)
			return -1;
		
		if(name.Length <= 0)
			return -1;

		
		lock(texList)
		{
			for(int i=0 ; i<MAX_TEX ; i++)
			{
				if (name.Equals(texList[i].name))
				{
					texList[i].accessTime = Time.realtimeSinceStartup;
					return i;
				}
			}
		}
		
		return -1;
	}
	
	/// <summary>
	/// 텍스쳐 캐쉬리스트에 빈 텍스쳐가 있는지 체크
	/// </summary>
	public static int TexListGetEmptyIndex()
	{
		if(texList == null)
		{
			TexListReset();
			return -1;
		}
		lock(texList)
		{
			for(int i = 0; i < MAX_TEX; i++)
			{
				if(texList[i].tex == null)
				{
					return i;
				}
			}
		}
		
		return -1;
	}
	
	/// <summary>
	/// 비어 있는 텍스쳐 리스트에 Texture 추가
	/// </summary>
	/// <param name="name">이름</param>
	/// <param name="tex">이미지</param>
	public static bool TexListAdd(string name, Texture tex)
	{
		// An existing entry with the same name is overwritten in place; otherwise a free slot is
		// used, and if none is free the least recently accessed slot is evicted.
		int nIndex = TexListGetIndex(name);
		if (nIndex == -1)
		{
			nIndex = TexListGetEmptyIndex();
			
			//캐쉬가 예약됬다
			if (nIndex == -1)
			{
				//캐쉬정리
				GabegeDeleteFirst();
				
				//바뀐 인덱스 삽입
				nIndex = TexListGetEmptyIndex();
			}
		}
		if(nIndex == -1)
		{
			Debug.Log("can't add !! TexList full..");
			return false;
		}
		
		lock(texList)
		{
			texList[nIndex].name = name;
			texList[nIndex].tex = tex;
			texList[nIndex].accessTime = Time.realtimeSinceStartup;
		}
		
		return true;
	}
	
	/// <summary>
	/// 커쉬리스트에서 텍스쳐가 있는지 체크후 텍스쳐를 리턴
	/// </summary>
	public static Texture TexListFind(string name)
	{		
		int nIndex = TexListGetIndex(name);
		
		if(nIndex == -1) return null;
		
		return texList[nIndex].tex;
	}
	
	/// <summary>
	/// 찾아서 본것은 지워준다.
	/// </summary>
	public static void TexListDelete(string fname, bool bPhoto)
	{ 
		if(texList == null) 
		{	
			TexListReset();
			return;
		}
		
		lock(texList)
		{
			// Without bPhoto, ".png" is appended to the name before the lookup.
			int nIndex = TexListGetIndex
				(bPhoto ? (fname) : (fname + ".png"));
			if(nIndex != -1)
			{
				texList[nIndex].name = string.Empty;
				texList[nIndex].tex = null;
			}
		}
	}
	
	/// <summary>
	/// 캐쉬 리스트 보기
	/// </summary>
	public static void ShowCacheTexList()
	{
		if(texList == null) 
		{	
			TexListReset();
			return;
		}
		
		lock(texList)
		{
			for(int i=0 ; i<MAX_TEX ; i++)
			{
				if (texList[i].tex != null)
				{
					Debug.Log ("Cache Tex Name = " + texList[i].name);
				}
			}
		}
	}
	
	/// <summary>
	/// 캐쉬 지우기
	/// </summary>
	public static void TexListDelete(string name)
	{
		TexListDelete(name, true);	
	}
	
	/// <summary>
	/// 캐쉬 쓰레기통 비운다
	/// </summary>
	public static void GabegeDelete(float limitDelay)
	{
		
		if(texList == null) 
		{	
			TexListReset();
			return;
		}
		
		lock(texList)
		{
			for(int i=0 ; i<MAX_TEX ; i++)
			{
				if(texList[i].tex != null)
				{
					// Frees entries that have not been accessed within limitDelay seconds of real
					// time.
					if(texList[i].accessTime + limitDelay < Time.realtimeSinceStartup)
					{
						texList[i].name = string.Empty;
						texList[i].tex = null;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// 가장 처음에 만들어 진 캐쉬부터 정리 한다
	/// </summary>
	public static void GabegeDeleteFirst()
	{
		if(texList == null) 
		{	
			TexListReset();
			return;
		}
		
		lock(texList)
		{
			float fMinTime = 0;
			int nRemediateIndex = -1;
			
			for(int i=0 ; i<MAX_TEX ; i++)
			{
				if(texList[i].tex != null)
				{
					//제일처음 텍스쳐면
					if(nRemediateIndex == -1)
					{
						//첫번쨰 참조
						fMinTime = texList[i].accessTime;
						nRemediateIndex = i;						
					}
					else
					{
						//시간이 더 빠르면 교체
						if(texList[i].accessTime < fMinTime)
						{
							fMinTime = texList[i].accessTime;
							nRemediateIndex = i;
						}
					}
				}
			}
			
			//발견되었다.
			if (nRemediateIndex != -1)
			{
				texList[nRemediateIndex].name = string.Empty;
				texList[nRemediateIndex].tex = null;		
			}
		}
	}
}
