using System;
using System.Collections.Generic;

public class EnemySet
{
	public enum ID
	{
		INVALID,
		Zombie
	}

	// Index i names ID i; saved levels store the hash code of a name.
	public static readonly string[] 				msEnemySetIDNameList	= Enum.GetNames( typeof( EnemySet.ID ) );

	public Dictionary<EnemySet.ID, Tile.MatchType> 	mMatchTypes				= new Dictionary<EnemySet.ID, Tile.MatchType>();

	public Tile.MatchType GetMatchType( EnemySet.ID id )
	{
		Tile.MatchType matchType;
		return mMatchTypes.TryGetValue( id, out matchType ) ? matchType : Tile.MatchType.UNCLASSIFIED;
	}
}
