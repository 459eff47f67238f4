/*
 * Static helpers that copy float arrays and convert Quaternion, Vector3 and Color to and from
 * float arrays. Quaternions and vectors use x,y,z,w order and colors use r,g,b,a. The class also
 * sets single axes of a transform's local position and splits tagged strings into their data
 * fields.
 */
using UnityEngine;

public class LogicHelper
{
	// 데이터 변환해주는 Helper 객체

	// Array copy
	public static float[] CopyToFloatArray(float[] fArray, int size) {
		// Returns null for a null array or size 0. A size larger than fArray throws
		// IndexOutOfRangeException.
		if(fArray == null || size == 0) return null;

		float[] fRet = new float[size];
		for(int i=0; i<size; i++)
			fRet[i] = fArray[i];
		return fRet;
	}
	public static void CopyToFloatArray(float[] sArray, float[] dArray, int size) {
		if(sArray == null || dArray == null || size == 0) return;
		// Unlike the returning overload, this one does nothing when either array is shorter than
		// size.
		if(sArray.Length < size || dArray.Length < size) return;
		for(int i=0; i<size; i++)
			dArray[i] = sArray[i];
	}

	// data type convter
	public static float[] ConvertToFloatArray(Quaternion q) {
		float[] ret = new float[4];
		ret[0] = q.x;
		ret[1] = q.y;
		ret[2] = q.z;
		ret[3] = q.w;
		return ret;
	}
	public static void ConvertToFloatArray(Quaternion q, float[] fArray) {
		if(fArray == null) return;
		if(fArray.Length < 4) return;
		fArray[0] = q.x;
		fArray[1] = q.y;
		fArray[2] = q.z;
		fArray[3] = q.w;
	}
	public static float[] ConvertToFloatArray(Vector3 v3) {
		float[] ret = new float[3];
		ret[0] = v3.x;
		ret[1] = v3.y;
		ret[2] = v3.z;
		return ret;
	}
	public static void ConvertToFloatArray(Vector3 v3, float[] fArray) {
		if(fArray == null) return;
		if(fArray.Length < 3) return;
		fArray[0] = v3.x;
		fArray[1] = v3.y;
		fArray[2] = v3.z;
	}
	public static float[] ConvertToFloatArray(Color col) {
		float[] ret = new float[4];
		ret[0] = col.r;
		ret[1] = col.g;
		ret[2] = col.b;
		ret[3] = col.a;
		return ret;
	}
	public static void ConvertToFloatArray(Color col, float[] fArray) {
		if(fArray == null) return;
		if(fArray.Length < 4) return;
		fArray[0] = col.r;
		fArray[1] = col.g;
		fArray[2] = col.b;
		fArray[3] = col.a;
	}
	/// <summary>
	/// Reads the first four elements in the order ConvertToFloatArray writes them.
	/// </summary>
	public static Quaternion ConvertToQuaternion(float[] fArray) {
		return new Quaternion(fArray[0], fArray[1], fArray[2], fArray[3]);
	}
	public static Vector3 ConvertToVector3(float[] fArray) {
		return new Vector3(fArray[0], fArray[1], fArray[2]);
	}
	public static Color ConvertToColor(float[] fArray) {
		return new Color(fArray[0], fArray[1], fArray[2], fArray[3]);
	}

	// Util function 
	public static void SetXYtoLocalPosition(Transform tm, float x, float y) {
		float z = tm.localPosition.z;
		tm.localPosition = new Vector3(x, y, z);
	}
	public static void SetXtoLocalPosition(Transform tm, float x) {
		tm.localPosition = new Vector3(x, tm.localPosition.y, tm.localPosition.z);
	}
	public static void SetYtoLocalPosition(Transform tm, float y) {
		tm.localPosition = new Vector3(tm.localPosition.x, y, tm.localPosition.z);
	}
	public static void SetZtoLocalPosition(Transform tm, float z) {
		tm.localPosition = new Vector3(tm.localPosition.x, tm.localPosition.y, z);
	}
	/// <summary>
	/// A field starts with the three-character marker '#', splitChar, ':' and runs to the next '#'.
	/// Example: splitChar 'a' with "#a:xy#a:z" returns ["xy","z"].
	/// </summary>
	public static string[] GetItemsFormStringData(char splitChar, string szData) {
		if(szData == null) return null;
		// A marker plus at least one data character needs four characters, so shorter input
		// returns null.
		if(szData.Length <= 3) return null;
		int nTokenCnt = 0;
		for(int i=0; i<szData.Length; i++) {
			if(szData[i] == '#') {
				// A marker counts only if at least one character follows its colon.
				if((i+3 < szData.Length) && szData[i+1] == splitChar && szData[i+2] == ':') nTokenCnt++;
			}
		}
		if(nTokenCnt == 0) return null;
		
		string[] ret = new string[nTokenCnt];
		
		bool isToken = false;
		bool isData = false;

		int nCurToken = 0;
		ret[nCurToken] = string.Empty;

		for(int i=0; i<szData.Length; i++) {
			if(szData[i] == '#') {
				isToken = false;
				// An empty field doesn't move to the next slot, so later data fills that slot and
				// trailing slots stay null.
				if((isData == true) && (ret[nCurToken].Length > 0)) {
					nCurToken++;
					if(nCurToken >= nTokenCnt) break;
					ret[nCurToken] = string.Empty;
				}
				// Any '#' ends data capture. Text after a '#' that doesn't begin a valid marker is
				// skipped.
				isData = false;
				if(((i+3) < szData.Length) && (szData[i+1] == splitChar) && (szData[i+2] == ':')) {
					isToken = true;
				}
			} else if((szData[i] == ':') && (i-2 >= 0) && (szData[i-2] == '#')) {
				if(isToken == true) isData = true;
			} else if(isData) {
				ret[nCurToken] += szData[i];
			}
		}

		return ret;
	}
}
