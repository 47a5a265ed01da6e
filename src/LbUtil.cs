using System;
using System.Collections.Generic;

public class LbUtil
{
	// Gives the index of the first name whose hash code matches, or -1 when none does.
	public static int FindIndexFromHashCodeInList( int hashCode, IList<string> list )
	{
		for( int index = 0; index < list.Count; ++index )
		{
			if( list[index].GetHashCode() == hashCode )
			{
				return index;
			}
		}
		return -1;
	}

	// Inclusive at both ends.
	public static bool INRANGE( int value, int min, int max )
	{
		return ( value >= min && value <= max );
	}
}
