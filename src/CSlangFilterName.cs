using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Filters banned words with a character trie; matched characters in the original text are replaced
/// one-for-one with 'O', so the length never changes.
/// </summary>
public class CSlangFilterName : MonoBehaviour
{
	private const int MAX_MSG = 256;

	private CIMPL _Impl;
		
	// Use this for initialization
	void Awake()
	{
		_Impl = new CIMPL();
		Instance = this;
	}
	
	//맨처음 그냥 데이타 로딩시에 텍스트파일을 읽어서 사용한다.
	#region Load
	public bool addSlangFile(string pFileName)
	{
		TextAsset temp = Resources.Load(pFileName) as TextAsset;
		
		StringReader textStream = new StringReader(temp.text);
		if (textStream == null) return false;
		
		string newLinetemp = string.Empty;
		while(newLinetemp != null)
		{
			newLinetemp = textStream.ReadLine();
			if (newLinetemp != null)
			{
				int i = newLinetemp.Length;
				if (i < 1) continue;
				
				//주석
				if (newLinetemp[0] == '/' && newLinetemp[1] == '/') continue;
				
				// Words are stored lowercased, and lookups lowercase the text too, so matching
				// ignores case for letters that have a lowercase form.
				addSlang(newLinetemp.ToLower());
			}
		}
		
		return true;  
	}
	#endregion
	
	#region 리소스 로딩간에 문자를 스트링으로 짤라 넣어준다 스페이스 기준으로
	public void addSlang(string slang)
	{
		// Words longer than MAX_MSG are dropped because they would not fit the fixed 256-char
		// buffer below.
		if (slang.Length > MAX_MSG) return;
			
		//특수문자 검사
		string chExcept = _Impl.getPunctuations();		
		
		// A word containing any punctuation character is rejected outright, since match() skips
		// punctuation and such a word could never be reached.
		for (int i = 0; i < slang.Length; i++)
		{
			for (int j = 0; j < chExcept.Length; j++)
			{
				// 사용 불가
				if (slang[i] == chExcept[j]) return;
			}
		}
		
		char[] cslang = new char[MAX_MSG];
		Array.Clear(cslang, 0, MAX_MSG);
		slang.ToCharArray().CopyTo(cslang, 0);

		CSlangNode node = _Impl.nodeRoot;
		for (uint i = 0; i < slang.Length; i++)
		{
			// The full character code is the key, as findChild in match() looks it up, so different
			// characters never share a trie path.
			node = node.addChild(cslang[i]);
		}
		node.setLeafNode(true);
	}
	#endregion
	
	
	#region Filter
	public string filterSlang(string pText)
	{
		if (_Impl.nodeRoot.Count == 0)
		{
			//처음에 시작일때만 한번 로드 한다
			addSlangFile("SlangName");
		}
	
		string pSearch = string.Empty;
		//정보 매칭된 이름이 있는지 확인한다.
		if (hasSlang(pText))
		{
			//필터링 된 텍스트 정보
			pSearch = filter(pText);
			return pSearch;
		}
		
		return pText;
	}
	
	private string filter(string original)
	{
		string result = original;
		
		char[] str = result.ToCharArray();

		string pText = original.ToLower();
		
		uint i = 0;
		// Matches are greedy and non-overlapping: after a hit, scanning resumes past the masked
		// span.
		while (i < original.Length)
		{
			// 각 문자열에 대한 매치된 결과
			uint len = match(pText.Substring((int)i, (int)(pText.Length - i)));
			if (len > 0)
			{
				for (int j = 0; j < len; j++)
				{
					//필터링되어서 제외 시킨다.
					str[(int)i + j] = 'O';
				}
				i += len;
			}
			else
			{
				i++;
			}
		}
		
		result = new string(str, 0, str.Length) ;
		
		return result;
	}
	
	public bool hasSlang(string original)
	{
		if (_Impl.nodeRoot.Count == 0)
		{
			//처음에 시작일때만 한번 로드 한다
			addSlangFile("SlangName");
		}
		
		string pText = original.ToLower();
		
		// The last character is never used as a start position, and an empty string makes Length -
		// 1 wrap around in uint arithmetic.
		for (uint i = 0; i < pText.Length - 1; i++)
		{
			string pLower = pText.Substring((int)i, (int)(pText.Length - i));
			
			// 각 문자열에 대한 매치된 결과
			if (match(pLower) > 0)
				return true;
		}
		
		return false;
	}
	#endregion
	
	#region 문자 매칭 
	/// <summary>
	/// Returns how many characters of text from its start belong to the longest banned word,
	/// counting skipped punctuation inside it; 0 means no match.
	/// </summary>
	private uint match(string text)
	{
		if (string.IsNullOrEmpty(text) == true) return 0;
		
		//기호로 시작
		if (isPunctutation(text[0])) return 0;
		
		CSlangNode leafNode = _Impl.nodeRoot;
		
		uint i = 0;
		// Remembers the end of the last complete word while the walk keeps going for a longer one;
		// for example, with words "ab" and "abc" and text "abx", this gives 2.
		uint leftAfterLastLeaf = 0;
		
		while (i < text.Length)
		{
			//기호 체크
			if (isPunctutation(text[(int)i]))
			{
				++i;
				continue;
			}
			
			uint ch = (uint)text[(int)i];
			leafNode = leafNode.findChild(ch);
			
			//필터 검색중 NULL일떄 발생
			if (leafNode == null)
			{
				if (leftAfterLastLeaf > 0)
					return leftAfterLastLeaf;
				
				return 0;
			}
			
			//반드시 함은 문장을 만난다.
			if (leafNode.isLeafNode())
			{
				//계속 찾는다
				if (leafNode.Count > 0)
				{
					//리프노드에서는 플러스 해준다
					leftAfterLastLeaf = i + (uint)(1);
					++i;
				}	
				else
				{				
					return i + 1;
				}
			}
			else
			{
				++i;
			}
		}
		
		if (leftAfterLastLeaf > 0)
			return leftAfterLastLeaf;
		
		return 0;
	}
	#endregion
	
	private bool isPunctutation(char c)
	{
		string charPun = _Impl.getPunctuations();
		// Length - 1 leaves the last punctuation character out of this check, while addSlang uses
		// the full string.
		for (int i = 0; i < charPun.Length - 1; i++)
		{
			//하나라도 일치할 경우
			if (charPun[i] == c) 
				return true;
		}
		return false;
	}
	
	public static CSlangFilterName Instance = null;
}
