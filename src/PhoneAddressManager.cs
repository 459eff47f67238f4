using System;
using System.Collections.Generic;
using UnityEngine;

public class stPhoneBookInfo
{
	public string name;
	public List<string> numbers;
	public List<string> emails;

	public stPhoneBookInfo()
	{
		name = string.Empty;
		numbers = new List<string>();
		emails = new List<string>();
	}
}

public class PhoneAddressManager : MonoBehaviour
{
    public static PhoneAddressManager Instance = null;

    /// <summary>
    /// These lists are static, so they outlive scene loads; Awake only creates them the first time.
    /// </summary>
    static List<stPhoneBookInfo> ReadPhoneBook;
    static List<string> LoadPhoneBook;	// 이전에 저장된 정보 리스트
    
    List<string> NewPhoneBook = new List<string>();	//업로드할 새로운 정보 리스트
	
    void Awake()
    {
        Instance = this;
        if (ReadPhoneBook == null)
        {
            ReadPhoneBook = new List<stPhoneBookInfo>();
        }
        if (LoadPhoneBook == null)
        {
            LoadPhoneBook = new List<string>();
        }
    }
 
    void Start()
    {
        InitPhoneBook();
        // Saved numbers are read from config only while the static list is empty, so they are
        // loaded once per run.
        if (LoadPhoneBook.Count == 0)
        {
            LoadPhoneBookFromConfig();
        }
    }
 
    void AddPhoneBook(string _szData)
    {
        // Entries are taken from tagged fields in one string: N for the name, P for numbers, E for
        // emails; only the first name is used.
        string[] g_arNames = LogicHelper.GetItemsFormStringData('N', _szData);

        if (g_arNames == null || g_arNames.Length == 0)
        {
            Debug.Log("PhoneAddressManager:AddPhoneBook, #EEOR name == null, szData=" + _szData);
            return;
        }

        // A known name gets its numbers and emails appended to the stored entry, so duplicates can
        // build up.
        stPhoneBookInfo _nPhonebook = FindData(g_arNames[0]);

        bool _isNew = false;
        if (_nPhonebook == null)
        {
            _nPhonebook = new stPhoneBookInfo();
            _nPhonebook.name = g_arNames[0];

            _isNew = true;
        }

        string[] _arTemp = LogicHelper.GetItemsFormStringData('P', _szData);
        if (_arTemp != null)
        {
            for (int i = 0; i < _arTemp.Length; ++i)
            {
                string _szNumber = GetNumericString(_arTemp[i]);
                // A number is kept only if it holds at least 9 digits, but the raw text with
                // separators is what gets stored.
                if (_szNumber.Length >= 9)
                {
                    _nPhonebook.numbers.Add(_arTemp[i]);
                }
            }
        }

        _arTemp = LogicHelper.GetItemsFormStringData('E', _szData);
        if (_arTemp != null)
        {
            for (int i = 0; i < _arTemp.Length; ++i)
            {
                _nPhonebook.emails.Add(_arTemp[i]);
            }
        }

        if (_isNew == true)
        {
            // A new contact with no usable number and no email is dropped.
            if (_nPhonebook.numbers.Count > 0 || _nPhonebook.emails.Count > 0)
            {
                ReadPhoneBook.Add(_nPhonebook);
            }
        }
    }
 
    public void InitPhoneBook()
    {
        // The device answers with one SetPhoneBookDB call per contact.
        JavaCallTest.Instance.OnCallBackPhoneBookDB += AddPhoneBook;
        JavaCallTest.Instance.GetPhoneBookList();
    }

    void OnDestroy()
    {
        JavaCallTest.Instance.OnCallBackPhoneBookDB -= AddPhoneBook;
    }
 
    public int GetPhonebookCount()
    {
        return ReadPhoneBook.Count;
    }
 
    public stPhoneBookInfo FindData(int index)
    {
        if (index >= 0 && index < ReadPhoneBook.Count)
        {
            return ReadPhoneBook[index];
        }
        return null;
    }
 
    public stPhoneBookInfo FindData(string name)
    {
        // Only this lookup locks the list; other readers and AddPhoneBook do not.
        lock (ReadPhoneBook)
        {
            for (int i = 0; i < ReadPhoneBook.Count; ++i)
            {
                if (ReadPhoneBook[i].name.Equals(name))
                {
                    return ReadPhoneBook[i];
                }
            }
        }
        return null;
    }
 
    void LoadPhoneBookFromConfig()
    {
        string g_strPhoneBook = Config.getString(CONFIGIDX.PHONEBOOK_DATA);
        if (g_strPhoneBook == null || g_strPhoneBook.Length == 0)
        {
            return;
        }
 
        string[] arrTemp = { "," };
        string[] arrData = g_strPhoneBook.Split(arrTemp, StringSplitOptions.RemoveEmptyEntries);
        
        for (int i = 0; i < arrData.Length; ++i)
        {
            LoadPhoneBook.Add(arrData[i]);
        }
    }
 
    public void SavePhoneBook()
    {
        string _strPhoneBook = string.Empty;
        for (int i = 0; i < ReadPhoneBook.Count; ++i)
        {
            stPhoneBookInfo _nPhonebook = ReadPhoneBook[i];
            // Only numbers are saved as one comma-joined string; names and emails are not kept.
            if (_nPhonebook.numbers.Count > 0)
            {
                for (int j = 0; j < _nPhonebook.numbers.Count; ++j)
                {
                    if (_strPhoneBook.Length > 0)
                    {
                        _strPhoneBook = _strPhoneBook + "," + _nPhonebook.numbers[j];
                    }
                    else
                    {
                        _strPhoneBook = _nPhonebook.numbers[j];
                    }
                }
            }
        }
 
        Config.setString(CONFIGIDX.PHONEBOOK_DATA, _strPhoneBook);
    }


    public int isNewPhoneBook()
    {
        // The numbers read that were not saved after the last sync are the ones to upload.
        NewPhoneBook.Clear();
        for (int i = 0; i < ReadPhoneBook.Count; ++i)
        {
            for (int j = 0; j < ReadPhoneBook[i].numbers.Count; ++j)
            {
                if (!LoadPhoneBook.Contains(ReadPhoneBook[i].numbers[j]))
                {
                    NewPhoneBook.Add(ReadPhoneBook[i].numbers[j]);
                }
            }
        }
        return NewPhoneBook.Count;
    }
 
    public string GetBlockOnNewPhoneBook(int block)
    {
        string _szPhoneBook = string.Empty;
        // Blocks hold 50 entries: block 2 starts at index 100, and a start past the end gives an
        // empty string.
        if (block * 50 >= NewPhoneBook.Count)
        {
            return _szPhoneBook;
        }

        string _ne = string.Empty;
        int nCount = 0;
        for (int i = block * 50 ; i < NewPhoneBook.Count ; ++i)
        {
            _ne = GetNumericString(NewPhoneBook[i]);
            if (_ne.Length >= 9)
            {
                if (nCount == 0)
                {
                    // Each number is cut to its last 9 digits, so "+82 10-1234-5678" becomes
                    // "012345678".
                    _szPhoneBook = CutStringLimitFromEnd(_ne, 9);
                }
                else
                {
                    _szPhoneBook = _szPhoneBook + "," + CutStringLimitFromEnd(_ne, 9);
                }
                ++nCount;
            }

            // The block stops at 50 accepted numbers; skipped short entries do not count toward
            // it.
            if (nCount >= 50)
            {
                break;
            }
        }
		
        return _szPhoneBook;
    }
 
    public int GetNewPhoneDataCount()
    {
        return NewPhoneBook.Count;
    }

	string CutStringLimitFromEnd(string szData, int limit)
	{
		string _szData = string.Empty;
		// Shorter strings come back unchanged; otherwise only the last limit characters are kept.
		if (szData.Length < limit)
			return szData;

		int nCount = szData.Length - limit;
		for (int loop = nCount; loop < szData.Length; loop++)
		{
			_szData += szData[loop];
		}

		return _szData;
	}

	string GetNumericString(string szData)
	{
		string _szData = string.Empty;

		for (int loop = 0; loop < szData.Length; loop++)
		{
			// 숫자면 저장한다.
			if (szData[loop] >= '0' && szData[loop] <= '9')
			{
				_szData += szData[loop];
			}
		}

		return _szData;
	}
}
