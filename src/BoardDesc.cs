/*
 * Serializable board size and row stride, used to turn a column and row into a flat tile index.
 */
using UnityEngine;
using System;
using Newtonsoft.Json;

[Serializable]
[JsonObject( MemberSerialization.OptIn )]
public class BoardDesc
{
	[JsonProperty("bdcol")]
	public int 					mColumns;
	[JsonProperty("bdrow")]
	public int 					mRows;
	[JsonProperty("bdhstr")]
	public int 					mHorzStride;

	public BoardDesc()
	{
	}

	public void SetDefaults()
	{
		mColumns											= LevelData.msMaxColumnsOnScreen;
		mRows												= LevelData.msMaxRowsOnScreen;
		mHorzStride											= LevelData.msMaxColumnsOnScreen;
	}

	public int Stride()
	{
		// A zero stride, as an int left unset by JSON would be, is replaced here with the screen's
		// column maximum.
		if( mHorzStride == 0 )
		{
			mHorzStride = LevelData.msMaxColumnsOnScreen;
		}
		return mHorzStride;
	}

	public int GPosToIndex( int column, int row )
	{
		// Row-major: with stride 9, column 2 of row 3 maps to 2 + 9 * 3 = 29. This reads
		// mHorzStride directly, not through Stride().
		return column + mHorzStride * row;
	}
}
