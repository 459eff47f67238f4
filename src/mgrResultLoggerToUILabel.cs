/*
 * Turns a Hashtable or ArrayList result into readable text on a static UILabel. While walking
 * nested entries it also passes each leaf key and value, and each nested table's key, to
 * FacebookAddressManager.
 */
using UnityEngine;
using System.Collections;
using System.Text;
public class mgrResultLoggerToUILabel : UnityEngine.Object {
	/// <summary>
	/// When this is null the text is dropped, but the FacebookAddressManager callbacks still fire.
	/// </summary>
	public static UILabel ulMsg;
	
	public static void logObject(object result){
		if(result == null){
			if(ulMsg != null)	ulMsg.text = "object == null";
			return;
		}
		
		// Uses exact type equality, so subclasses of ArrayList or Hashtable fall through to the
		// else message.
		if(result.GetType() == typeof(ArrayList)){
			logArraylist((ArrayList)result);
		}else if(result.GetType() == typeof(Hashtable)){
			logHashtable((Hashtable)result);
		}else {
			if(ulMsg != null)	ulMsg.text = "result is not a hashtable or arraylist";
		}
		
	}
	
	public static void logArraylist( ArrayList result){
		
		StringBuilder stringBuilder = new StringBuilder();
		
		// Each element must be a Hashtable, or the foreach cast throws.
		foreach (Hashtable item in result) {
			addHashtableToString(stringBuilder, item);
			
			
			stringBuilder.Append("\n------Hashtable-----\n");
		}
		
		if(ulMsg != null)	ulMsg.text = stringBuilder.ToString();
	}
	
	public static void logHashtable (Hashtable result){
		StringBuilder stringBuilder = new StringBuilder();
		
		addHashtableToString(stringBuilder, result);
		
		if(ulMsg != null)	ulMsg.text = stringBuilder.ToString();
	}

	public static void addHashtableToString (StringBuilder builder, Hashtable item){
		foreach(System.Collections.DictionaryEntry pair in item){
			if(pair.Value is Hashtable){
				
				builder.AppendFormat("[HT: {0}]\n", pair.Key);
				string keyString = string.Format("{0}", pair.Key);
				// The key is announced before recursing and an empty string after, so leaf
				// callbacks in between belong to that table; after a nested table the announced
				// key is empty, not the outer key.
				FacebookAddressManager.Instance.CallBackFromResultLoggerHashtable(keyString);
				
				addHashtableToString(builder, (Hashtable)pair.Value);
				
				FacebookAddressManager.Instance.CallBackFromResultLoggerHashtable(string.Empty);
				
				builder.AppendFormat("[HT: END...]\n");
				
			}else if(pair.Value is ArrayList){
				builder.AppendFormat("[ARRAY: {0}]\n", pair.Key);
				addArraylistToString(builder, (ArrayList)pair.Value);
				builder.AppendFormat("[ARRAY: END...]\n");
		
			}else{
				builder.AppendFormat("[key: {0}] [value: {1}]\n", pair.Key, pair.Value);
				
				string keyString = string.Format("{0}", pair.Key);
				string valString = string.Format("{0}", pair.Value);
				FacebookAddressManager.Instance.CallBackFromResultLogger(keyString, valString);
			}
		}
	}
	
	/// <summary>
	/// Items that are neither table nor list add nothing but a separator, and each nested call also
	/// rewrites the label.
	/// </summary>
	public static void addArraylistToString (StringBuilder builder, ArrayList result){
		foreach (var item in result) {
			if(item is Hashtable){
				addHashtableToString(builder, (Hashtable)item);
			}else if(item is ArrayList){
				addArraylistToString(builder, (ArrayList)item);
			}
			
			builder.Append("\n--------------------\n");
		}
		
		if(ulMsg != null)	ulMsg.text = builder.ToString();
	}
	

}
