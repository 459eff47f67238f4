/*
 * Keeps the signed-in user's profile in the static myInfo and a reusable pool of friend records in
 * the static friends list. A record with actionMode 0 is a free slot, and any other value marks it
 * in use. AddFriend takes the first free slot and grows the list only when none is left.
 * DeleteFriend and ResetFriends just set actionMode back to 0, so the list never shrinks and freed
 * slots keep their old field values. Lookups by name, index or position only consider slots in
 * use.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One profile record, used both for myInfo and for pooled friend slots; friends only get the
/// fields AddFriend sets.
/// </summary>
public class FBUserInfo
{	
	public int actionMode = 0;		/// 0:사용하지않음. -1:대기, 1:사용중
	
	public int index = 0;
	
	//1. Basic info
	public string last_name;
	public string username;
	public string verified;
	public string name;
	public string first_name;
	public string timezone;
	public string birthday;
	
	public string hometown_id;
	public string hometown_name;
	public string locale;
	public string update_time;
	public string id;
	public string link;

	public string email;
	public string gender;
	
	public string picture_url;
}

public class FBUserManager : MonoBehaviour
{
	/// <summary>
	/// 레사이클 초기갯수
	/// </summary>
	private const int			recycleInit = 20;
	
	// 싱글톤 인스턴스.
	public static FBUserManager Instance;
	
	/// <summary>
	/// 자기자신 FB Info
	/// </summary>
	public static FBUserInfo 	myInfo;
	
	/// <summary>
	/// Kakao FB Info
	/// </summary>
	private static List<FBUserInfo>	friends;
	
	
	/// <summary>
	/// Recreates the static state on every Awake and preallocates recycleInit (20) free slots.
	/// </summary>
	void Awake()
	{
		Instance = this;
		
		myInfo = new FBUserInfo();
		myInfo.actionMode = 0;
		
		friends = new List<FBUserInfo>();
		
		// 초기 n개 생성 
		for(int i=0 ; i < recycleInit ; i++)
		{
			FBUserInfo fi = new FBUserInfo();
			fi.actionMode = 0;
			
			friends.Add(fi);	
		}
		
		
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	/// <summary>
	/// Friends 초기화 처리  myInfo는 이전 데이터를 사용한다 tmi.
	/// </summary>
	public void ResetFriends()
	{
		lock(friends)
		{
			for( int i = 0; i < friends.Count; i++ )
			{
				FBUserInfo fuser = friends[i];
				fuser.actionMode = 0;
			}
		}
	}
	
	/// <summary>
	/// 나의 정보를 초기화 시킨다.
	/// </summary>
	public void ResetMyInfo()
	{		
		// Clears every text field except picture_url and marks myInfo as unused.
		myInfo.actionMode = 0;
	
		myInfo.index 	= 0;
		
		//1. Basic info
		myInfo.last_name		= string.Empty;
		myInfo.username			= string.Empty;
		myInfo.verified			= string.Empty;
		myInfo.name				= string.Empty;
		myInfo.first_name		= string.Empty;
		myInfo.timezone			= string.Empty;
		myInfo.birthday			= string.Empty;
		
		myInfo.hometown_id		= string.Empty;
		myInfo.hometown_name	= string.Empty;
		myInfo.locale			= string.Empty;
		myInfo.update_time		= string.Empty;
		myInfo.id 				= string.Empty;
		myInfo.link				= string.Empty;

		myInfo.email			= string.Empty;
		myInfo.gender			= string.Empty;
	}	
	
	/// <summary>
	/// 나의 정보를 무시
	/// </summary>
	public bool isVisiableMyInfo()
	{
		if (myInfo.actionMode == 0)
		{
			return false;
		}
		
		return true;
	}
	

	/// <summary>
	/// 친구들의 정보를 얻음
	/// </summary>
	public int GetFriendCount()
	{
		// Counts only slots in use, which can be fewer than friends.Count once slots are freed.
		int count = 0;
		lock(friends)
		{
			for( int i = 0; i < friends.Count; i++ )
			{
				FBUserInfo fuser = friends[i];
				if(fuser.actionMode != 0)
				{
					count++;
				}
			}
		}
		return count;
	}
	
	/// <summary>
	/// 비어 있는 친구 정보를 반환
	/// </summary>
	public FBUserInfo GetEmptyInfo()
	{
		lock(friends)
		{
			for( int i = 0; i < friends.Count; i++ )
			{
				FBUserInfo fuser = friends[i];
				// Returns the first free slot in list order, or null when every slot is in use.
				if(fuser.actionMode == 0)
				{
					return fuser;
				}
			}
		}
		return null;
	}
	
	/// <summary>
	/// 친구찾기
	/// </summary>
	public FBUserInfo Find(string name)
	{		
		lock(friends)
		{
			for( int i = 0; i < friends.Count; i++ )
			{
				FBUserInfo fuser = friends[i];
				if(fuser.actionMode != 0)
				{
					// Returns the first in-use slot whose name matches exactly; later slots with
					// the same name are never reached.
					if (fuser.name.Equals(name))
					{
						return fuser;
					}
				}
			}
		}
		return null;
	}
	
	/// <summary>
	/// 친구찾기
	/// </summary>
	public FBUserInfo Find(int index)
	{
		lock(friends)
		{
			for( int i = 0; i < friends.Count; i++ )
			{
				FBUserInfo fuser = friends[i];
				if(fuser.actionMode != 0)
				{
					if (fuser.index == index)
					{
						return fuser;
					}
				}
			}
		}
		return null;
	}
	
	/// <summary>
	/// Sequence 기반 친구찾기
	/// </summary>
	public FBUserInfo FindSq(int index)
	{
		lock(friends)
		{
			// index is a position among in-use slots only: with slots [A in use, free, B in use],
			// FindSq(1) returns B and FindSq(2) returns null.
			int sqIdx = 0;
			for( int i = 0; i < friends.Count; i++ )
			{
				FBUserInfo fuser = friends[i];
				if(fuser.actionMode != 0)
				{
					if (sqIdx == index)
					{
						return fuser;
					}
					sqIdx++;
				}
			}
		}
		return null;
	}
	
	/// <summary>
	/// Scans every slot without the lock and without checking actionMode, so a freed slot whose old
	/// id matches can still answer; returns an empty string when no id matches.
	/// </summary>
	public string get_FriendPictureUrl(string szid)
	{
		string szReturn = string.Empty;
		for(int i=0; i<friends.Count; i++)
		{
			if(string.Equals(friends[i].id, szid))
			{
				szReturn = friends[i].picture_url;
				break;
			}
		}
		return szReturn;
	}
	
	
	/// <summary>
	/// 친구들 추가하기
	/// </summary>
	public void AddFriend(int index, string id, string name, string picture_url) 
	{
		FBUserInfo fi = GetEmptyInfo();
		if(fi == null)
		{
			fi = new FBUserInfo();
			fi.actionMode = 0;
			lock(friends)
			{
				friends.Add(fi);
			}
		}
		
		// Any nonzero actionMode counts as in use. index is not checked for duplicates, so adding
		// the same index twice fills two slots, and Find(int) returns the earlier one.
		fi.actionMode = 2;
		fi.index = index;
		fi.id = id;
		fi.name = name;
		fi.picture_url = picture_url;
	}
	
	/// <summary>
	/// 친구 해약
	/// </summary>
	public void DeleteFriend(string name)
	{		
		lock(friends)
		{
			for( int i = 0; i < friends.Count; i++ )
			{
				FBUserInfo fuser = friends[i];
				if(fuser.actionMode != 0)
				{
					if (fuser.name.Equals(name))
					{
						// Only the first match is freed, and its data stays in the slot until
						// AddFriend reuses it.
						fuser.actionMode = 0;
						return;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// 친구 해약
	/// </summary>
	public void DeleteFriend(int index)
	{
		lock(friends)
		{
			for( int i = 0; i < friends.Count; i++ )
			{
				FBUserInfo fuser = friends[i];
				if(fuser.actionMode != 0)
				{
					if (fuser.index == index)
					{
						fuser.actionMode = 0;
						return;
					}
				}
			}
		}
	}
}	
