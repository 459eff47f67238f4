/*
 * Static helpers that turn a Graph result of nested Hashtables and ArrayLists into text for the
 * label ulMsg. While walking, each scalar pair is sent to
 * FacebookMain.Instance.CallBackFromResultLogger, and nested Hashtables are bracketed by
 * CallBackFromResultLoggerHashtable calls. FacebookMain.Instance and ulMsg must be assigned first.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;

public class ResultLoggerToUILabel : UnityEngine.Object
{
	public static UILabel ulMsg;
	public static void logObject( object result )
	{
        // The do-while(false) lets each break skip the remaining type checks.
        do
        {
            if (result == null )
            {
                ulMsg.text = "object == null";
                break;
            }
            // The exact type must match, so a subclass falls through to the fallback message.
            if (result.GetType() == typeof(ArrayList))
            {
                logArraylist((ArrayList)result);
                break;
            }
            if (result.GetType() == typeof(Hashtable))
            {
                logHashtable((Hashtable)result);
                break;
            }
            if (ulMsg != null)
            {
                ulMsg.text = "result is not a hashtable or arraylist";
            }
        } while (false);
	}
	
	public static void logArraylist( ArrayList result )
	{
		StringBuilder builder = new StringBuilder();
		// Every element is cast to Hashtable by the foreach loop.
		foreach( Hashtable item in result )
		{
			addHashtableToString( builder, item );
			builder.Append( "\n------Hashtable-----\n" );
		}
		if( ulMsg != null ) ulMsg.text = builder.ToString();
	}
	
	public static void logHashtable( Hashtable result )
	{
		StringBuilder builder = new StringBuilder();		
		addHashtableToString( builder, result );
		if( ulMsg != null ) 
        {
            ulMsg.text = builder.ToString();
        }
	}
	
	public static void addHashtableToString( StringBuilder builder,Hashtable item )
	{
		foreach( DictionaryEntry pair in item )
		{
			if( pair.Value is Hashtable ) {
				builder.AppendFormat( "[HT: {0}]\n", pair.Key );
				string key = string.Format( "{0}", pair.Key);
				FacebookMain.Instance.CallBackFromResultLoggerHashtable( key );
				addHashtableToString( builder, (Hashtable)pair.Value );
				// Leaving any nested table resets the name to empty, not to the parent's key.
				FacebookMain.Instance.CallBackFromResultLoggerHashtable( string.Empty );
				builder.AppendFormat( "[HT: END...]\n" );
			}
			else if( pair.Value is ArrayList ) 
			{			
				builder.AppendFormat( "[ARRAY: {0}]\n", pair.Key );
				addArraylistToString( builder, (ArrayList)pair.Value );
				builder.AppendFormat( "[ARRAY: END...]\n" );
			}
			else 
			{
				builder.AppendFormat( "[key: {0}] [value: {1}]\n", pair.Key, pair.Value );
				string key = string.Format( "{0}", pair.Key);
				string value = string.Format( "{0}", pair.Value);
				// Scalars are passed on as formatted strings; a null value becomes an empty
				// string.
				FacebookMain.Instance.CallBackFromResultLogger( key, value );
			}
		}
	}
	
	public static void addArraylistToString ( StringBuilder builder,ArrayList result )
	{
		foreach( object item in result )
		{						
			if( item is Hashtable ) {
				addHashtableToString( builder, (Hashtable)item );
			}
			else if( item is ArrayList ) {
				addArraylistToString( builder, (ArrayList)item );
			}			
			builder.Append( "\n--------------------\n" );
		}		
		// Partial text is written here, and the caller's final write replaces it.
		if( ulMsg != null ) ulMsg.text = builder.ToString();
	}	
}
