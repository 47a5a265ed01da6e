using System;
using System.Collections.Generic;

/// <summary>
/// A level's tiles by ID, each with its Tile.Type and MatchType.
/// </summary>
public class TileSet
{
	public enum ID
	{
		INVALID,
		GridPlayable,
		GridWalkable,
		GridWalkableSpawner,
		GridEdgeSolid,
		GridEdgeFence,
		BasicRed,
		PowerupTreasure,
		TeleporterEntry,
		TeleporterExit
	}

	// The grid tiles are the IDs from GridTileIDFirst to GridTileIDLast.
	public const TileSet.ID 				GridTileIDFirst			= TileSet.ID.GridPlayable;
	public const TileSet.ID 				GridTileIDLast			= TileSet.ID.GridEdgeFence;
	// Index i names ID i; saved levels store the hash code of a name.
	public static readonly string[] 		msTileSetIDNameList		= Enum.GetNames( typeof( TileSet.ID ) );

	public Dictionary<TileSet.ID, Tile> 	mTiles					= new Dictionary<TileSet.ID, Tile>();

	public void FindGridTileTypeSetID( Tile.Type type, out TileSet.ID id )
	{
		for( id = GridTileIDFirst; id <= GridTileIDLast; ++id )
		{
			if( GetTileType( id ) == type )
			{
				return;
			}
		}
		id = TileSet.ID.INVALID;
	}

	public Tile.Type GetTileType( TileSet.ID id )
	{
		Tile tile;
		return mTiles.TryGetValue( id, out tile ) ? tile.mType : Tile.Type.INVALID;
	}

	public Tile.MatchType GetMatchType( TileSet.ID id )
	{
		Tile tile;
		return mTiles.TryGetValue( id, out tile ) ? tile.mMatchType : Tile.MatchType.UNCLASSIFIED;
	}
}
