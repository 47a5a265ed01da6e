/*
 * Pairs a tile's kind with its match colour; the static checks test a kind alone and need no
 * instance.
 */
using System;

public class Tile
{
	public enum Type
	{
		INVALID,
		GridPlayable,
		GridWalkable,
		GridWalkableSpawner,
		GridEdgeSolid,
		GridEdgeFence,
		Basic,
		PowerupTreasure,
		TeleporterEntry,
		TeleporterExit
	}

	public enum MatchType
	{
		UNCLASSIFIED,
		Red,
		Blue
	}

	public Tile.Type 			mType;
	public Tile.MatchType 		mMatchType;

	public Tile( Tile.Type type, Tile.MatchType matchType )
	{
		mType												= type;
		mMatchType											= matchType;
	}

	public static bool IsTypePowerupTreasure( Tile.Type type )
	{
		return ( type == Tile.Type.PowerupTreasure );
	}

	public static bool IsTypeTeleporter( Tile.Type type )
	{
		// Entry and exit both count, so a caller that needs one end must compare the type itself.
		return ( type == Tile.Type.TeleporterEntry || type == Tile.Type.TeleporterExit );
	}
}
