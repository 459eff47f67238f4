/*
 * Keeps tables of ante options grouped by level number and answers lookups on them: by position,
 * by amount, by default flag, and by range checks of a money value. Add appends to the group for a
 * level or creates it, so each level appears once in the list that find_Ante searches linearly.
 * Two static fields are shared by every instance. One is a running counter that supplies IDX
 * values when the caller passes 0. The other is a selected level set by setLevel, which the
 * overloads without a level argument read and which stays -1 until set.
 */
using System.Collections.Generic;
using UnityEngine;
public class ANTE
{
	/// <summary>
	/// One ante option. nMIN and nMAX bound the money allowed for this amount. nCH_MIN and nCH_MAX
	/// are level-wide bounds filled only by set_ChLevel_Limit. szANTE holds the formatted nMoney
	/// for the string search in check_Ante_char.
	/// </summary>
	public class _ANTE
	{
		public int nIDX;

		public long nMoney;

		public long nMIN;

		public long nMAX;

		public long nCH_MIN;

		public long nCH_MAX;

		public bool bDefault;

		public int nAnteX = 1;

		public string szANTE = string.Empty;

		public long nBlind = 0;
		public long nBuyinMin = 0;
		public long nBuyinMax = 0;
	}

	/// <summary>
	/// Options for one level, kept in insertion order; that order is the index used by getAnte,
	/// get_index and get_info.
	/// </summary>
	public class _ANTE_MAP
	{
		public int nLv;

		public List<_ANTE> _lANTE = new List<_ANTE>();
	}

	/// <summary>
	/// Static, so the counter is shared by all instances and reset only by clear(), not by the
	/// constructor. Example: after clear(), the third Add call that passes nIDX 0 stores IDX 3;
	/// calls that pass their own IDX still advance it.
	/// </summary>
	private static int _nIDX;

	private List<_ANTE_MAP> _mpANTE = new List<_ANTE_MAP>();

	public ANTE()
	{
		if (_mpANTE != null)
		{
			foreach (_ANTE_MAP item in _mpANTE)
			{
				item._lANTE.Clear();
			}
			_mpANTE.Clear();
		}
	}

	/// <summary>
	/// Returns the first group whose nLv matches, or null for a null map or unknown level. The list
	/// returned is the stored one, so changing it changes this object's data.
	/// </summary>
	public List<_ANTE> find_Ante(List<_ANTE_MAP> lMap, int nLv)
	{
		List<_ANTE> result = null;
		if (lMap != null)
		{
			foreach (_ANTE_MAP item in lMap)
			{
				if (item.nLv == nLv)
				{
					return item._lANTE;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Stores one option under nLv, creating the level group on first use. szANTE is computed once
	/// here from nMoney, so a later change to nMoney on the stored object does not update it.
	/// </summary>
	public void Add(int nLv, long nMoney, long nMIN, long nMAX, int nIDX, int nAnteX, bool bDef)
	{
		_nIDX++;

		List<_ANTE> list = find_Ante(_mpANTE, nLv);

		if (nIDX == 0)
		{
			nIDX = _nIDX;
		}

		if (list != null)
		{
			_ANTE _ANTE = new _ANTE();
			_ANTE.nMoney = nMoney;
			_ANTE.nMIN = nMIN;
			_ANTE.nMAX = nMAX;
			_ANTE.nAnteX = nAnteX;
			_ANTE.nIDX = nIDX;


			_ANTE.bDefault = bDef;
			_ANTE.szANTE = gPTBuffer.int_2_char(nMoney, false, false);

			// ### find nLv and added _ANTE object.
			list.Add(_ANTE);
		}
		else
		{
			_ANTE_MAP _ANTE_MAP = new _ANTE_MAP();
			_ANTE_MAP.nLv = nLv;
			_ANTE _ANTE2 = new _ANTE();
			_ANTE2.nMoney = nMoney;
			_ANTE2.nMIN = nMIN;
			_ANTE2.nMAX = nMAX;
			_ANTE2.nAnteX = nAnteX;
			_ANTE2.nIDX = nIDX;


			_ANTE2.bDefault = bDef;
			_ANTE2.szANTE = gPTBuffer.int_2_char(nMoney, false, false);
			_ANTE_MAP._lANTE.Add(_ANTE2);

			// ### not exist nLv.
			_mpANTE.Add(_ANTE_MAP);
		}
	}

	/// <summary>
	/// Same as the long overload, but each amount arrives as two int parts joined by
	/// gPTBuffer.__INT64.
	/// </summary>
	public void Add(int nLv, int nHiMoney, int nLoMoney, int nHiMIN, int nLoMIN, int nHiMAX, int nLoMAX, int nIDX, int nAnteX, bool bDef)
	{
		_nIDX++;

		long nMoney = gPTBuffer.__INT64(nHiMoney, nLoMoney);
		long nMIN = gPTBuffer.__INT64(nHiMIN, nLoMIN);
		long nMAX = gPTBuffer.__INT64(nHiMAX, nLoMAX);

		if (nIDX == 0)
		{
			nIDX = _nIDX;
		}

		List<_ANTE> list = find_Ante(_mpANTE, nLv);

		if (list != null)
		{
			_ANTE _ANTE = new _ANTE();
			_ANTE.nMoney = nMoney;
			_ANTE.nMIN = nMIN;
			_ANTE.nMAX = nMAX;
			_ANTE.nAnteX = nAnteX;
			_ANTE.nIDX = nIDX;



			_ANTE.bDefault = bDef;
			_ANTE.szANTE = gPTBuffer.int_2_char(nMoney, false, false);

			list.Add(_ANTE);
		}
		else
		{
			_ANTE_MAP _ANTE_MAP = new _ANTE_MAP();
			_ANTE_MAP.nLv = nLv;
			_ANTE _ANTE2 = new _ANTE();
			_ANTE2.nMoney = nMoney;
			_ANTE2.nMIN = nMIN;
			_ANTE2.nMAX = nMAX;
			_ANTE2.nAnteX = nAnteX;
			_ANTE2.nIDX = nIDX;


			_ANTE2.bDefault = bDef;
			_ANTE2.szANTE = gPTBuffer.int_2_char(nMoney, false, false);
			_ANTE_MAP._lANTE.Add(_ANTE2);

			_mpANTE.Add(_ANTE_MAP);
		}
	}

	/// <summary>
	/// Also joins and stores blind and buy-in amounts; these stay 0 for options added through the
	/// other two overloads.
	/// </summary>
	public void Add(int nLv, int nHiMoney, int nLoMoney, 
		int nHiMIN, int nLoMIN, int nHiMAX, int nLoMAX, int nIDX, int nAnteX, bool bDef,
		int nHiBlind, int nLoBlind, int nHiBuyinMin, int nLoBuyinMin,
		int nHiBuyinMax, int nLoBuyinMax)
	{
		_nIDX++;

		long nMoney = gPTBuffer.__INT64(nHiMoney, nLoMoney);
		long nMIN = gPTBuffer.__INT64(nHiMIN, nLoMIN);
		long nMAX = gPTBuffer.__INT64(nHiMAX, nLoMAX);
		long Blind = gPTBuffer.__INT64(nHiBlind, nLoBlind);
		long BuyinMin = gPTBuffer.__INT64(nHiBuyinMin, nLoBuyinMin);
		long BuyinMax = gPTBuffer.__INT64(nHiBuyinMax, nLoBuyinMax);

		if (nIDX == 0)
		{
			nIDX = _nIDX;
		}

		List<_ANTE> list = find_Ante(_mpANTE, nLv);

		if (list != null)
		{
			_ANTE _ANTE = new _ANTE();
			_ANTE.nMoney = nMoney;
			_ANTE.nMIN = nMIN;
			_ANTE.nMAX = nMAX;
			_ANTE.nAnteX = nAnteX;
			_ANTE.nIDX = nIDX;



			_ANTE.bDefault = bDef;
			_ANTE.szANTE = gPTBuffer.int_2_char(nMoney, false, false);

			_ANTE.nBlind = Blind;
			_ANTE.nBuyinMin = BuyinMin;
			_ANTE.nBuyinMax = BuyinMax;

			list.Add(_ANTE);
		}
		else
		{
			_ANTE_MAP _ANTE_MAP = new _ANTE_MAP();
			_ANTE_MAP.nLv = nLv;
			_ANTE _ANTE2 = new _ANTE();
			_ANTE2.nMoney = nMoney;
			_ANTE2.nMIN = nMIN;
			_ANTE2.nMAX = nMAX;
			_ANTE2.nAnteX = nAnteX;
			_ANTE2.nIDX = nIDX;


			_ANTE2.bDefault = bDef;
			_ANTE2.szANTE = gPTBuffer.int_2_char(nMoney, false, false);

			_ANTE2.nBlind = Blind;
			_ANTE2.nBuyinMin = BuyinMin;
			_ANTE2.nBuyinMax = BuyinMax;

			_ANTE_MAP._lANTE.Add(_ANTE2);

			_mpANTE.Add(_ANTE_MAP);
		}
	}

	/// <summary>
	/// Copies the bounds of the first option at nLv whose amount equals nMoney. Both outputs are
	/// zeroed first, so an unknown level or amount yields 0 and 0.
	/// </summary>
	public void getLimit(int nLv, long nMoney, ref long nMIN, ref long nMAX)
	{
		List<_ANTE> list = find_Ante(_mpANTE, nLv);
		
		nMIN = 0L;
		nMAX = 0L;

		if (list != null)
		{
			foreach (_ANTE item in list)
			{
				if (item.nMoney == nMoney)
				{
					nMIN = item.nMIN;
					nMAX = item.nMAX;
					break;
				}
			}
		}
	}

	public void getLimit(long nMoney, ref long nMIN, ref long nMAX)
	{
		// With no level selected this returns before zeroing, so nMIN and nMAX keep whatever the
		// caller passed in.
		if (_nChLevel == -1)
		{
			return;
		}

		List<_ANTE> list = find_Ante(_mpANTE, _nChLevel);

		nMIN = 0L;
		nMAX = 0L;

		if (list != null)
		{
			foreach (_ANTE item in list)
			{
				if (item.nMoney == nMoney)
				{
					nMIN = item.nMIN;
					nMAX = item.nMAX;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Writes nCnt only when the level exists; otherwise nCnt is left unchanged and 0 is returned.
	/// </summary>
	public int get_Count(int nLv, ref int nCnt)
	{
		int num = 0;

		List<_ANTE> list = find_Ante(_mpANTE, nLv);

		if (list != null)
		{
			num = list.Count;
			nCnt = num;
		}

		return num;
	}

	public int get_Count(ref int nCnt)
	{
		if (_nChLevel == -1)
		{
			return 0;
		}

		int num = 0;

		List<_ANTE> list = find_Ante(_mpANTE, _nChLevel);

		if (list != null)
		{
			num = list.Count;
			nCnt = num;
		}

		return num;
	}

	/// <summary>
	/// Does not test for -1, so with no level selected it returns 0 unless options were added under
	/// level -1.
	/// </summary>
	public int getAnteCnt()
	{
		List<_ANTE> list = find_Ante(_mpANTE, _nChLevel);

		return (list != null) ? list.Count : 0;
	}

	/// <summary>
	/// Returns the amount at position nCnt, or 0 when the level is unknown or nCnt is outside
	/// 0..Count-1. This overload does not write its ref argument.
	/// </summary>
	public long getAnte(int nLv, int nCnt, ref long nMoney)
	{
		long num = 0L;

		List<_ANTE> list = find_Ante(_mpANTE, nLv);

		if (list != null)
		{
			if (nCnt >= list.Count || nCnt < 0)
			{
				return 0L;
			}

			_ANTE _ANTE = list[nCnt];

			num = _ANTE.nMoney;
		}

		return num;
	}

	public long getAnte(int nCnt, ref long nMoney)
	{
		if (_nChLevel == -1)
		{
			return 0L;
		}

		long num = 0L;

		List<_ANTE> list = find_Ante(_mpANTE, _nChLevel);

		if (list != null)
		{
			if (nCnt >= list.Count || nCnt < 0)
			{
				return 0L;
			}

			_ANTE _ANTE = list[nCnt];

			num = _ANTE.nMoney;

			// Unlike the overload that takes a level, this one also copies the amount into nMoney.
			nMoney = num;
		}

		return num;
	}

	public long getAnte_char(int nLv, int nCnt, ref string pMoney)
	{
		long num = 0L;

		List<_ANTE> list = find_Ante(_mpANTE, nLv);

		if (list != null)
		{
			if (nCnt >= list.Count || nCnt < 0)
			{
				return 0L;
			}

			_ANTE _ANTE = list[nCnt];

			num = _ANTE.nMoney;

			// pMoney is replaced only when the caller passed a non-null string, so pass
			// string.Empty rather than null to receive the text.
			if (pMoney != null)
			{
				pMoney = _ANTE.szANTE;
			}
		}

		return num;
	}

	public long getAnte_char(int nCnt, ref string pMoney)
	{
		if (_nChLevel == -1)
		{
			return 0L;
		}

		long num = 0L;

		List<_ANTE> list = find_Ante(_mpANTE, _nChLevel);

		if (list != null)
		{
			if (nCnt >= list.Count || nCnt < 0)
			{
				return 0L;
			}

			_ANTE _ANTE = list[nCnt];

			num = _ANTE.nMoney;

			if (pMoney != null)
			{
				pMoney = _ANTE.szANTE;
			}
		}

		return num;
	}

	/// <summary>
	/// Returns the position of the first option whose formatted text equals pMoney. A match at
	/// position 0 and no match both return 0.
	/// </summary>
	public int check_Ante_char(int nLv, ref string pMoney)
	{
		if (nLv == -1)
		{
			return 0;
		}

		int result = 0;

		List<_ANTE> list = find_Ante(_mpANTE, nLv);

		if (list != null)
		{
			int num = list.Count;
			
			for (int i = 0; i < num; i++)
			{
				_ANTE _ANTE = list[i];
				if (_ANTE.szANTE == pMoney)
				{
					result = i;
					break;
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Returns the amount of the first option flagged default in the selected level, or 0 if none
	/// is flagged.
	/// </summary>
	public long get_Default()
	{
		if (_nChLevel == -1)
		{
			return 0L;
		}

		List<_ANTE> list = find_Ante(_mpANTE, _nChLevel);

		if (list != null)
		{
			int num = list.Count;
			for (int i = 0; i < num; i++)
			{
				if (list[i].bDefault)
				{
					return list[i].nMoney;
				}
			}
		}

		return 0L;
	}

	public long get_Default(int nLv)
	{
		if (nLv == -1)
		{
			return 0L;
		}

		List<_ANTE> list = find_Ante(_mpANTE, nLv);

		if (list != null)
		{
			int num = list.Count;
			for (int i = 0; i < num; i++)
			{
				if (list[i].bDefault)
				{
					return list[i].nMoney;
				}
			}
		}

		return 0L;
	}

	/// <summary>
	/// Finds the first option whose amount equals nAnte and tests nMoney against its range, which
	/// includes nMIN and excludes nMAX. A bound equal to 1 is not tested. Example: nMIN 1000 and
	/// nMAX 5000 accept 1000 and 4999 but reject 5000; nMIN 1000 and nMAX 1 accept 5000.
	/// </summary>
	public bool check_entry(int nLv, long nMoney, long nAnte)
	{
		bool result = false;

		List<_ANTE> list = find_Ante(_mpANTE, nLv);

		if (list != null)
		{
			int num = list.Count;
			for (int i = 0; i < num; i++)
			{
				_ANTE _ANTE = list[i];
				if (nAnte == _ANTE.nMoney)
				{
					if (_ANTE.nMIN != 1L && _ANTE.nMAX != 1L)
					{
						if (nMoney >= _ANTE.nMIN && nMoney < _ANTE.nMAX)
						{
							result = true;
						}
					}
					else if (_ANTE.nMIN == 1L && _ANTE.nMAX == 1L)
					{
						result = true;
					}
					else if (_ANTE.nMIN == 1L && nMoney < _ANTE.nMAX)
					{
						result = true;
					}
					else if (nMoney >= _ANTE.nMIN && _ANTE.nMAX == 1L)
					{
						result = true;
					}

					// Only the first matching amount is tested; a later option with the same
					// amount and a wider range is never reached.
					break;
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Same test against the selected level; false when no level is selected.
	/// </summary>
	public bool check_entry(long nMoney, long nAnte)
	{
		if (_nChLevel == -1)
		{
			return false;
		}

		bool result = false;

		List<_ANTE> list = find_Ante(_mpANTE, _nChLevel);

		if (list != null)
		{
			int num = list.Count;
			for (int i = 0; i < num; i++)
			{
				_ANTE _ANTE = list[i];
				if (nAnte == _ANTE.nMoney)
				{
					if (_ANTE.nMIN != 1L && _ANTE.nMAX != 1L)
					{
						if (nMoney >= _ANTE.nMIN && nMoney < _ANTE.nMAX)
						{
							result = true;
						}
					}
					else if (_ANTE.nMIN == 1L && _ANTE.nMAX == 1L)
					{
						result = true;
					}
					else if (_ANTE.nMIN == 1L && nMoney < _ANTE.nMAX)
					{
						result = true;
					}
					else if (nMoney >= _ANTE.nMIN && _ANTE.nMAX == 1L)
					{
						result = true;
					}
					break;
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Uses only the level-wide bounds of the first option, and a bound of 1 is again not tested.
	/// Until set_ChLevel_Limit runs both bounds are 0, so the first branch needs 0 &lt;= nMoney
	/// &lt; 0 and every amount is rejected.
	/// </summary>
	public bool check_entry_chlevel(int nLv, long nMoney)
	{
		bool result = false;

		List<_ANTE> list = find_Ante(_mpANTE, nLv);
		
		if (list != null && list.Count > 0)
		{
			_ANTE _ANTE = list[0];

			if (_ANTE.nCH_MIN != 1L && _ANTE.nCH_MAX != 1L)
			{
				if (nMoney >= _ANTE.nCH_MIN && nMoney < _ANTE.nCH_MAX)
				{
					result = true;
				}
			}
			else if (_ANTE.nCH_MIN == 1L && _ANTE.nCH_MAX == 1L)
			{
				result = true;
			}
			else if (_ANTE.nCH_MIN == 1L && nMoney < _ANTE.nCH_MAX)
			{
				result = true;
			}
			else if (nMoney >= _ANTE.nCH_MIN && _ANTE.nCH_MAX == 1L)
			{
				result = true;
			}
		}

		return result;
	}

	public bool check_entry_chlevel(long nMoney)
	{
		if (_nChLevel == -1)
		{
			return false;
		}

		bool result = false;

		List<_ANTE> list = find_Ante(_mpANTE, _nChLevel);

		if (list != null && list.Count > 0)
		{
			_ANTE _ANTE = list[0];

			if (_ANTE.nCH_MIN != 1L && _ANTE.nCH_MAX != 1L)
			{
				if (nMoney >= _ANTE.nCH_MIN && nMoney < _ANTE.nCH_MAX)
				{
					result = true;
				}
			}
			else if (_ANTE.nCH_MIN == 1L && _ANTE.nCH_MAX == 1L)
			{
				result = true;
			}
			else if (_ANTE.nCH_MIN == 1L && nMoney < _ANTE.nCH_MAX)
			{
				result = true;
			}
			else if (nMoney >= _ANTE.nCH_MIN && _ANTE.nCH_MAX == 1L)
			{
				result = true;
			}
		}

		return result;
	}

	/// <summary>
	/// Position of the first option with amount nAnte in level nLv, or -1 when nLv is -1, unknown
	/// or has no such amount.
	/// </summary>
	public int get_index(int nLv, long nAnte)
	{
		if (nLv != -1)
		{
			List<_ANTE> list = find_Ante(_mpANTE, nLv);
			if (list != null)
			{
				int num = list.Count;
				for (int i = 0; i < num; i++)
				{
					_ANTE _ANTE = list[i];
					if (nAnte == _ANTE.nMoney)
					{
						return i;
					}
				}
			}
		}

		return -1;
	}

	public int get_index(long nAnte)
	{
		if (_nChLevel != -1)
		{
			List<_ANTE> list = find_Ante(_mpANTE, _nChLevel);
			
			if (list != null)
			{
				int num = list.Count;
				for (int i = 0; i < num; i++)
				{
					_ANTE _ANTE = list[i];
					if (nAnte == _ANTE.nMoney)
					{
						return i;
					}
				}
			}
		}
		else
		{
			// With no level selected every group is scanned in list order. The result is a
			// position within whichever group matched first, and it does not say which level that
			// was.
			int count = _mpANTE.Count;
			for (int j = 0; j < count; j++)
			{
				List<_ANTE> lANTE = _mpANTE[j]._lANTE;
				
				int count2 = lANTE.Count;
				for (int k = 0; k < count2; k++)
				{
					_ANTE _ANTE2 = lANTE[k];
					if (nAnte == _ANTE2.nMoney)
					{
						return k;
					}
				}
			}
		}

		return -1;
	}

	/// <summary>
	/// Same search as get_index, but returns the stored IDX instead of the position.
	/// </summary>
	public int get_IDX(int nLv, long nAnte)
	{
		if (nLv != -1)
		{
			List<_ANTE> list = find_Ante(_mpANTE, nLv);

			if (list != null)
			{
				int num = list.Count;
				for (int i = 0; i < num; i++)
				{
					_ANTE _ANTE = list[i];
					if (nAnte == _ANTE.nMoney)
					{
						return _ANTE.nIDX;
					}
				}
			}
		}

		return -1;
	}

	public int get_IDX(long nAnte)
	{
		if (_nChLevel != -1)
		{
			List<_ANTE> list = find_Ante(_mpANTE, _nChLevel);

			if (list != null)
			{
				int num = list.Count;
				for (int i = 0; i < num; i++)
				{
					_ANTE _ANTE = list[i];
					if (nAnte == _ANTE.nMoney)
					{
						return _ANTE.nIDX;
					}
				}
			}
		}
		else
		{
			int count = _mpANTE.Count;
			for (int j = 0; j < count; j++)
			{
				List<_ANTE> lANTE = _mpANTE[j]._lANTE;
				
				int count2 = lANTE.Count;
				for (int k = 0; k < count2; k++)
				{
					_ANTE _ANTE2 = lANTE[k];
					if (nAnte == _ANTE2.nMoney)
					{
						return _ANTE2.nIDX;
					}
				}
			}
		}

		return -1;
	}

	/// <summary>
	/// Copies the option at nIndex, with bDef as 1 or 0. Returns false for level -1, an unknown
	/// level or an index outside the list.
	/// </summary>
	public bool get_info(int nLv, int nIndex, ref long nMoney, ref long nMIN, ref long nMAX, ref int nAnteX, ref int bDef, ref int nIdx)
	{
		if (nLv == -1)
		{
			return false;
		}

		List<_ANTE> list = find_Ante(_mpANTE, nLv);

		if (list != null)
		{
			int count = list.Count;
			if (nIndex < 0 || count <= nIndex)
			{
				return false;
			}
			
			_ANTE _ANTE = list[nIndex];
			if (_ANTE != null)
			{
				nMoney = _ANTE.nMoney;
				nMIN = _ANTE.nMIN;
				nMAX = _ANTE.nMAX;
				nAnteX = _ANTE.nAnteX;
				bDef = ((!_ANTE.bDefault) ? 0 : 1);
				nIdx = _ANTE.nIDX;
				return true;
			}
		}

		return false;
	}

	public bool get_info(int nLv, int nIndex, ref int nHiMoney, ref int nLoMoney, ref int nHiMIN, ref int nLoMIN, ref int nHiMAX, ref int nLoMAX, ref int nAnteX, ref int bDef, ref int nIdx)
	{
		if (nLv == -1)
		{
			return false;
		}

		List<_ANTE> list = find_Ante(_mpANTE, nLv);

		if (list != null)
		{
			int count = list.Count;
			if (nIndex < 0 || count <= nIndex)
			{
				return false;
			}
			_ANTE _ANTE = list[nIndex];
			if (_ANTE != null)
			{
				// Each amount is split in base 100000000: for 12345678901 the high part is 123 and
				// the low part 45678901. Integer division truncates toward zero, so a negative
				// amount gives two negative parts.
				nHiMoney = (int)(_ANTE.nMoney / 100000000L);
				nLoMoney = (int)(_ANTE.nMoney % 100000000L);
				nHiMIN = (int)(_ANTE.nMIN / 100000000L);
				nLoMIN = (int)(_ANTE.nMIN % 100000000L);
				nHiMAX = (int)(_ANTE.nMAX / 100000000L);
				nLoMAX = (int)(_ANTE.nMAX % 100000000L);
				nAnteX = _ANTE.nAnteX;
				bDef = ((!_ANTE.bDefault) ? 0 : 1);
				nIdx = _ANTE.nIDX;
				return true;
			}
		}

		return false;
	}

	public bool get_info(int nLv, int nIndex, ref int nHiMoney, ref int nLoMoney, ref int nHiMIN, ref int nLoMIN, ref int nHiMAX, ref int nLoMAX, ref int nAnteX, ref int bDef, ref int nIdx
		, ref int nHiBlind, ref int nLoBlind, ref int nHiBuyinMin, ref int nLoBuyinMin, ref int nHiBuyinMax, ref int nLoBuyinMax)
	{
		if (nLv == -1)
		{
			return false;
		}

		List<_ANTE> list = find_Ante(_mpANTE, nLv);

		if (list != null)
		{
			int count = list.Count;

			if (nIndex < 0 || count <= nIndex)
			{
				return false;
			}
			
			_ANTE _ANTE = list[nIndex];
			
			if (_ANTE != null)
			{
				nHiMoney = (int)(_ANTE.nMoney / 100000000L);
				nLoMoney = (int)(_ANTE.nMoney % 100000000L);
				nHiMIN = (int)(_ANTE.nMIN / 100000000L);
				nLoMIN = (int)(_ANTE.nMIN % 100000000L);
				nHiMAX = (int)(_ANTE.nMAX / 100000000L);
				nLoMAX = (int)(_ANTE.nMAX % 100000000L);
				nAnteX = _ANTE.nAnteX;

				bDef = ((!_ANTE.bDefault) ? 0 : 1);

				// Blind and buy-in values use the same base-100000000 split as the amounts above.
				nHiBlind = (int)(_ANTE.nBlind / 100000000L);
				nLoBlind = (int)(_ANTE.nBlind % 100000000L);
				nHiBuyinMin = (int)(_ANTE.nBuyinMin / 100000000L);
				nLoBuyinMin = (int)(_ANTE.nBuyinMin % 100000000L);
				nHiBuyinMax = (int)(_ANTE.nBuyinMax / 100000000L);
				nLoBuyinMax = (int)(_ANTE.nBuyinMax % 100000000L);

				nIdx = _ANTE.nIDX;

				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Writes the same level-wide bounds into every option now stored for nLv; options added later
	/// keep 0 in these fields. Returns false on every path.
	/// </summary>
	public bool set_ChLevel_Limit(int nLv, int nHiMIN, int nLoMIN, int nHiMAX, int nLoMAX)
	{
		if (nLv == -1)
		{
			return false;
		}

		List<_ANTE> list = find_Ante(_mpANTE, nLv);

		if (list != null)
		{
			int count = list.Count;

			for (int i = 0; i < count; i++)
			{
				_ANTE _ANTE = list[i];

				if (_ANTE != null)
				{
					_ANTE.nCH_MIN = gPTBuffer.__INT64(nHiMIN, nLoMIN);
					_ANTE.nCH_MAX = gPTBuffer.__INT64(nHiMAX, nLoMAX);
				}
			}
		}

		return false;
	}

	public bool set_ChLevel_Limit(int nLv, long nMIN, long nMAX)
	{
		if (nLv == -1)
		{
			return false;
		}

		List<_ANTE> list = find_Ante(_mpANTE, nLv);

		if (list != null)
		{
			int count = list.Count;

			for (int i = 0; i < count; i++)
			{
				_ANTE _ANTE = list[i];

				if (_ANTE != null)
				{
					_ANTE.nCH_MIN = nMIN;
					_ANTE.nCH_MAX = nMAX;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// True only when nMulti is 2, 3 or 5 and some option with amount nAnte has that nAnteX; any
	/// other nMulti gives false. An option that fails the test does not stop the loop, so a later
	/// option with the same amount can still match.
	/// </summary>
	public bool is_AnteX(int nLv, long nAnte, int nMulti)
	{
		bool result = false;

		if (nLv != -1)
		{
			List<_ANTE> list = find_Ante(_mpANTE, nLv);

			if (list != null)
			{
				int num = list.Count;

				for (int i = 0; i < num; i++)
				{
					_ANTE _ANTE = list[i];

					if (nAnte == _ANTE.nMoney)
					{
						if (nMulti == 2)
						{
							result = _ANTE.nAnteX == 2;
						}
						else if (nMulti == 3)
						{
							result = _ANTE.nAnteX == 3;
						}
						else if (nMulti == 5)
						{
							result = _ANTE.nAnteX == 5;
						}

						if (result)
						{
							break;
						}
					}
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Returns nMIN of the last option whose amount equals nAnte, because the loop does not stop at
	/// the first match; 0 when none matches.
	/// </summary>
	public long get_minAnte(int nLv, long nMoney, long nAnte)
	{
		long num = 0L;

		List<_ANTE> list = find_Ante(_mpANTE, nLv);

		if (list != null)
		{
			int count = list.Count;

			for (int i = 0; i < count; i++)
			{
				_ANTE _ANTE = list[i];

				if (nAnte == _ANTE.nMoney)
				{
					num = _ANTE.nMIN;
				}
			}
		}

		return num;
	}

	/// <summary>
	/// Empties every group and resets the shared IDX counter; the selected level is kept.
	/// </summary>
	public void clear()
	{
		if (_mpANTE != null)
		{
			foreach (_ANTE_MAP item in _mpANTE)
			{
				item._lANTE.Clear();
			}
			_mpANTE.Clear();
		}
		_nIDX = 0;
	}

	/// <summary>
	/// Static, so setLevel on any instance changes the level that the overloads without a level
	/// argument use on all instances; -1 means no level is selected.
	/// </summary>
	private static int _nChLevel = -1;

	public void setLevel(int nLv)
	{
		_nChLevel = nLv;
	}

	public int getLevel()
	{
		return _nChLevel;
	}
}
