/*
 * Masks listed words in text. Words are read from a text resource, one per line, into a character
 * trie. filterSlang checks the lowercased text at each start position and replaces every matched
 * character with 'O' in the original text, including punctuation skipped inside the match. The
 * "Slang" resource is loaded lazily, through the static Instance set in Awake, the first time
 * filterSlang or hasSlang finds the trie empty.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Trie node keyed by the full code of each character. The leaf flag marks the end of a listed word.
/// </summary>
public class CSlangNode : Dictionary<uint,CSlangNode>
{
private bool _bLeafNode;

public CSlangNode()
{
	_bLeafNode = false;
}

/// <summary>
/// Returns null when no child has this key.
/// </summary>
public CSlangNode findChild( uint idx )
{
	if (!ContainsKey(idx)) return null ;
	
	CSlangNode	ret;	
	TryGetValue( idx, out ret ) ;
	return ret ;
}

/// <summary>
/// Returns the existing child or creates one, so words with a shared prefix share nodes.
/// </summary>
public CSlangNode addChild( uint idx )
{
	if( !ContainsKey(idx)  )
		Add( idx,new CSlangNode() );
	
	CSlangNode results ;
	TryGetValue( idx, out results ) ;
	
	return results ;
}

public bool isLeafNode()
{	return _bLeafNode;	}

public void setLeafNode( bool value )
{	_bLeafNode = value;	}


}

public class CIMPL
{
	private const string s_Punctuations = " `~!@#$%^&*()-_=+\\|[{]};:'\",<.>/?";
        

public CSlangNode	nodeRoot ;
public CIMPL()
{	nodeRoot = new CSlangNode() ;	}

public string getPunctuations()
{	return s_Punctuations;	}

}


public class CSlangFilter : MonoBehaviour {


    private CIMPL _Impl;

    public static CSlangFilter Instance = null;

    void Awake()
    {
        _Impl = new CIMPL();
        Instance = this;
    }

	/// <summary>
	/// Blank lines and lines starting with // are skipped; every other line is lowercased and added
	/// as one word.
	/// </summary>
	public	bool addSlangFile(  string pFileName )
	{
		TextAsset newslangDamb = Resources.Load( pFileName ) as TextAsset ;
		
		StringReader reader = new StringReader( newslangDamb.text );
		if( reader == null ) return false;
			
		string line = string.Empty ;
		while( line != null )
		{
			line = reader.ReadLine();
			if( line !=null ) 
			{ 
				int lineLength = line.Length ;
				
				if( lineLength < 1 ) continue;
				if( line[0]=='/'  &&  line[1]=='/'  ) continue;

				addSlang( line.ToLower() );
			}
		}				
				
		return true;
	}
	
	/// <summary>
	/// Words longer than 256 characters, or containing any listed punctuation character, are
	/// ignored.
	/// </summary>
	public	void addSlang( string slang ) 
	{

		if( slang.Length > 256 ) 
		{	
			return;	
		}

		string punctuations = _Impl.getPunctuations() ;

		for( int i=0; i<slang.Length; i++ ) 
		{ 
			for( int j=0; j<punctuations.Length; j++ ) 
			{ 
				if( slang[i]==punctuations[j] ) return; 
			}
		}

		char []	sz = new char[ 256 ] ;
		System.Array.Clear( sz, 0, 256 ) ;
		slang.ToCharArray().CopyTo( sz, 0 ) ;
		
		CSlangNode node = _Impl.nodeRoot;
		for( uint i=0; i<slang.Length; i++ )
		{
			// The full character code is the key, so different characters never share a node.
			node = node.addChild( sz[ i ] );
		}
		node.setLeafNode( true );

	}

	public string filterSlang( string pText )
	{
		if( Instance._Impl.nodeRoot.Count == 0 ) { Instance.addSlangFile( "Slang" ) ; }
	
		string results = string.Empty ;
		if( hasSlang( pText ) )
		{	
		    results = filter( pText ); 
			return results;
		}
		
		return pText ;
	}

	/// <summary>
	/// Matching runs on the lowercased copy while replacements go into the original characters.
	/// After a match the scan resumes right after it, so matches never overlap.
	/// </summary>
	private string filter( string original ) 
	{

		string actual = original;
		char[] actualArray = actual.ToCharArray() ;
		string lower = original.ToLower();
		
		uint i = 0 ;
		while( i<original.Length ) 
		{
			uint length = match( lower.Substring( (int)(i), (int)(lower.Length - i) ) ) ;
			if( length > 0 ) 
			{
				for( int j=0; j<length; j++ ) 
				{ 
					actualArray[ (int)(i+j) ] = 'O'; 
				}
				
				i+=length;
			}
			else
			{
				i++;
			}
		}
		
		actual = new string( actualArray , 0, actualArray.Length ) ;
		
		return actual;


	}

	public bool hasSlang( string original ) 
	{
	
		if( Instance._Impl.nodeRoot.Count == 0 ) { Instance.addSlangFile( "Slang" ) ; }
	
		string lower = original.ToLower();
		
		for( uint i=0; i<lower.Length - 1; i++ ) 
		{
			uint length = match( lower.Substring( (int)(i), (int)(lower.Length - i) ) ) ;
			if( length > 0 ) 
			{	return true;	}
		}
		return false;
	}


	/// <summary>
	/// Walks the trie from the start of text, skipping punctuation, and returns how many characters
	/// the match spans, or 0. A leaf that has children is noted and the walk continues, so the
	/// longest word wins. With ab and abc listed, a-bc returns 4 and a-bd returns 3.
	/// </summary>
	private uint match( string	text )
	{
		if( string.IsNullOrEmpty( text ) ) return 0 ;
		if( isPunctutation( text[0] ) ) return 0;
		
		CSlangNode node = _Impl.nodeRoot;
		uint slangstart = 0 ;
		uint lastfound = 0 ;
		while( slangstart < text.Length ) 
		{
			//if no valid characters for a slang , then continue.
			if( isPunctutation( text[ (int)(slangstart) ] ) ) { slangstart++; continue; }

			uint index = text[ (int)(slangstart) ] ;
			node = node.findChild( index ) ;
			
			if( node == null )  
			{
			    if ( lastfound > 0 ) return lastfound;
			    return 0;
			}
			
			if( node.isLeafNode() ) 
			{
		
				//if this is the end of slang.
				if( node.Count > 0 ) 
				{ 
					lastfound = slangstart+1;
					slangstart++; 
					continue; 

				}
				return slangstart+1;
			}
			slangstart++;
		}
		if( lastfound > 0 )
			return lastfound;
		//found no slangs.
		return 0;

	}

	private bool isPunctutation( char c ) 
	{
		string p = _Impl.getPunctuations() ;
		
		for( int i=0; i<p.Length - 1; i++ ) 
		{
			if( p[i] == c ) 
				return true;
		}
		return false;
	}

}
