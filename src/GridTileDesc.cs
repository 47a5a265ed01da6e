/*
 * Describes one board cell. Its serialized part is the cell's behavior, underlay, overlay and
 * starter kind, plus a hash code that names a specific starter; the unserialized IDs are resolved
 * from that data at runtime. InitFieldGridTileID picks the cell's grid tile from the tile set.
 * InitFieldStarterIDs looks the hash code up in the matching name list to get a tile, enemy or
 * hero ID; until then those IDs hold whatever SetDefaults, Clear or Copy left. The query methods
 * read the starter kind and the resolved IDs.
 */
using UnityEngine;
using System;
using System.IO;
using Newtonsoft.Json;

[Serializable]
[JsonObject( MemberSerialization.OptIn )]
public class GridTileDesc
{
	[JsonProperty("gtdBeh")]
	public GridTile.BehaviorType		mBehavior;
	[JsonProperty("gtdUnd")]
	public GridTile.UnderlayType		mUnderlay;
	[JsonProperty("gtdOver")]
	public GridTile.OverlayType			mOverlay;
	[JsonProperty("gtdStrt")]
	public GridTile.StarterType			mStartsWith;
	[JsonProperty("gtdStrtHC")]
	public int							mStartsWithHashCode;
	/// <summary>
	/// The fields from here down have no JsonProperty, so under OptIn they never reach JSON. The
	/// IDs are filled by the InitField methods.
	/// </summary>
	[NonSerialized]
	public TileSet.ID					mGridTileID;
	[NonSerialized]
	public TileSet.ID	 				mStarterGameTileID;
	[NonSerialized]
	public TileSet.ID					mPowerupTileID;

	[NonSerialized]
	public EnemySet.ID					mStarterEnemyID;
	[NonSerialized]
	public int							mStarterEnemyHealth;
	[NonSerialized]
	public int							mStarterEnemyActionPoints;
	[NonSerialized]
	public HeroSet.ID					mStarterHeroID;

	public GridTileDesc()
	{
	}

	public GridTileDesc( GridTileDesc other )
	{
		Copy( other );
	}

	public void SetDefaults()
	{
		mBehavior 				= GridTile.BehaviorType.Playable;
		mUnderlay 				= GridTile.UnderlayType.NoUnderlay;
		mOverlay 				= GridTile.OverlayType.NoOverlay;
		mStartsWith 			= GridTile.StarterType.RandomBasicTile;
		mStartsWithHashCode 	= 0;
		mGridTileID				= TileSet.ID.INVALID;
		mStarterGameTileID		= TileSet.ID.INVALID;
		mPowerupTileID			= TileSet.ID.INVALID;
		mStarterEnemyID			= EnemySet.ID.INVALID;
		mStarterEnemyHealth		= -1;
		mStarterEnemyActionPoints = 0;
		mStarterHeroID			= HeroSet.ID.INVALID;
	}

	/// <summary>
	/// Unlike SetDefaults, this leaves mBehavior unchanged and marks the starter Empty instead of a
	/// random basic tile.
	/// </summary>
	public void Clear()
	{
		mUnderlay 				= GridTile.UnderlayType.NoUnderlay;
		mOverlay 				= GridTile.OverlayType.NoOverlay;
		mStartsWith 			= GridTile.StarterType.Empty;
		mStartsWithHashCode 	= 0;
		mGridTileID				= TileSet.ID.INVALID;
		mStarterGameTileID		= TileSet.ID.INVALID;
		mPowerupTileID			= TileSet.ID.INVALID;
		mStarterEnemyID			= EnemySet.ID.INVALID;
		mStarterEnemyHealth		= -1;
		mStarterEnemyActionPoints = 0;
		mStarterHeroID			= HeroSet.ID.INVALID;
	}

	public void Copy( GridTileDesc other )
	{
		// Clearing first leaves mGridTileID INVALID, because it is the one ID not copied.
		// InitFieldGridTileID must run again to set it.
		Clear();

		mBehavior 				= other.mBehavior;
		mUnderlay 				= other.mUnderlay;
		mOverlay 				= other.mOverlay;
		mStartsWith 			= other.mStartsWith;
		mStartsWithHashCode		= other.mStartsWithHashCode;

		mStarterGameTileID		= other.mStarterGameTileID;
		mPowerupTileID			= other.mPowerupTileID;
		mStarterEnemyID			= other.mStarterEnemyID;
		mStarterEnemyHealth		= other.mStarterEnemyHealth;
		mStarterEnemyActionPoints = other.mStarterEnemyActionPoints;
		mStarterHeroID			= other.mStarterHeroID;
	}

	/// <summary>
	/// Playable and walkable cells take the set's generic grid tile; walkable cells get the spawner
	/// variant when the starter is EnemySpawner. Edge cells use the hash code's tile ID only if it
	/// lies in the grid tile ID range, and otherwise the solid edge tile. Other behaviors leave
	/// mGridTileID as it was.
	/// </summary>
	public void InitFieldGridTileID( TileSet tileSet )
	{
		if( GridTile.IsTypePlayable( mBehavior ) )
		{
			tileSet.FindGridTileTypeSetID( Tile.Type.GridPlayable, out mGridTileID );
		}
		else if( GridTile.IsTypeWalkable( mBehavior ) )
		{
			Tile.Type walkableType	= ( mStartsWith == GridTile.StarterType.EnemySpawner ) ? Tile.Type.GridWalkableSpawner : Tile.Type.GridWalkable;
			tileSet.FindGridTileTypeSetID( walkableType, out mGridTileID );
		}
		else if( GridTile.IsTypeEdge( mBehavior ) )
		{
			int index = LbUtil.FindIndexFromHashCodeInList( mStartsWithHashCode, TileSet.msTileSetIDNameList );
			if( LbUtil.INRANGE( index, (int)TileSet.GridTileIDFirst, (int)TileSet.GridTileIDLast ) )
			{
				mGridTileID = (TileSet.ID)index;
			}
			else
			{
				tileSet.FindGridTileTypeSetID( Tile.Type.GridEdgeSolid, out mGridTileID );
			}
		}
	}

	/// <summary>
	/// Each branch first resets the ID it resolves, so a hash code that isn't found (negative
	/// index) leaves it INVALID. Enemy and hero starters search their own name lists, and random
	/// and spawner starters get no specific tile. Any other starter resolves a tile ID only from a
	/// nonzero hash code.
	/// </summary>
	public void InitFieldStarterIDs( TileSet tileSet )
	{
		if( mStartsWith == GridTile.StarterType.SpecificEnemy )
		{
			mStarterEnemyID = EnemySet.ID.INVALID;
			int index = LbUtil.FindIndexFromHashCodeInList( mStartsWithHashCode, EnemySet.msEnemySetIDNameList );
			if( index > -1 )
			{
				mStarterEnemyID = (EnemySet.ID)index;
			}
		}
		else if( mStartsWith == GridTile.StarterType.HeroSpawner )
		{
			mStarterHeroID = HeroSet.ID.INVALID;
			int index = LbUtil.FindIndexFromHashCodeInList( mStartsWithHashCode, HeroSet.msHeroSetIDNameList );
			if( index > -1 )
			{
				mStarterHeroID = (HeroSet.ID)index;
			}
		}
		else if( mStartsWith == GridTile.StarterType.EnemySpawner )
		{
			mStarterGameTileID = TileSet.ID.INVALID;
			mStarterEnemyID = EnemySet.ID.INVALID;
		}
		else if( mStartsWith == GridTile.StarterType.RandomBasicTile || mStartsWith == GridTile.StarterType.DropTileSpawner || mStartsWith == GridTile.StarterType.RandomBarrier )
		{
			mStarterGameTileID = TileSet.ID.INVALID;
		}
		else
		{
			mStarterGameTileID = TileSet.ID.INVALID;
			if( mStartsWithHashCode != 0 )
			{
				int index = LbUtil.FindIndexFromHashCodeInList( mStartsWithHashCode, TileSet.msTileSetIDNameList );
				if( index > -1 )
				{
					mStarterGameTileID = (TileSet.ID)index;
				}
			}
		}
	}

	/// <summary>
	/// A starter tile takes precedence over a starter enemy. With neither resolved, the result is
	/// UNCLASSIFIED.
	/// </summary>
	public Tile.MatchType GetMatchType( TileSet tileSet, EnemySet enemySet )
	{
		if( mStarterGameTileID != TileSet.ID.INVALID )
		{
			return tileSet.GetMatchType( mStarterGameTileID );
		}
		else if( mStarterEnemyID != EnemySet.ID.INVALID )
		{
			return enemySet.GetMatchType( mStarterEnemyID );
		}
		return Tile.MatchType.UNCLASSIFIED;
	}

	public bool IsEmpty()
	{
		return ( mStartsWith == GridTile.StarterType.Empty );
	}

	public bool IsChained()
	{
		return ( mOverlay == GridTile.OverlayType.Chains );
	}

	public bool HasUnderlaySlate()
	{
		return LbUtil.INRANGE( (int)mUnderlay, (int)GridTile.UnderlayType.Slate1, (int)GridTile.UnderlayType.Slate6 );
	}

	public bool HasBuriedObject()
	{
		// An object counts as buried only under an underlay in the Slate1 to Slate6 range, and
		// only for powerup, collectible or enemy starters.
		if( HasUnderlaySlate() )
		{
			if( mStartsWith == GridTile.StarterType.SpecificPowerup ||
				mStartsWith == GridTile.StarterType.SpecificCollectible ||
				HasEnemy() )
			{
				return true;
			}
		}
		return false;
	}

	public bool HasEnemy()
	{
		// True for a SpecificEnemy starter even before its ID is resolved, and for any cell with a
		// resolved enemy ID.
		if( mStartsWith == GridTile.StarterType.SpecificEnemy || mStarterEnemyID != EnemySet.ID.INVALID )
		{
			return true;
		}
		return false;
	}

	public bool IsEnemySpawner()
	{
		if( mStartsWith == GridTile.StarterType.EnemySpawner )
		{
			return true;
		}
		return false;
	}

	public bool HasTreasure()
	{
		if( mStartsWith == GridTile.StarterType.SpecificPowerup )
		{
			// Uses the level's current tile set; if none is loaded, the answer is false.
			TileSet tileSet = LevelData.Instance.GetTileSet();
			if( tileSet != null )
			{
				Tile.Type tileType = tileSet.GetTileType( mStarterGameTileID );
				if( Tile.IsTypePowerupTreasure( tileType ) )
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// The default INVALID argument accepts any teleporter type; a specific type must match the
	/// tile's type exactly.
	/// </summary>
	public bool HasTeleporterOfType( Tile.Type typeSpecific = Tile.Type.INVALID )
	{
		if( mStartsWith == GridTile.StarterType.SpecificProp )
		{
			TileSet tileSet = LevelData.Instance.GetTileSet();
			if( tileSet != null )
			{
				Tile.Type tileType = tileSet.GetTileType( mStarterGameTileID );
				if( Tile.IsTypeTeleporter( tileType ) )
				{
					// If checking for a specific type of teleporter, return false. Tile is not the right type.
					if( typeSpecific != Tile.Type.INVALID && typeSpecific != tileType )
					{
						return false;
					}
					return true;
				}
			}
		}
		return false;
	}

	public bool CanSpawnGameTile()
	{
		// Empty, enemy, enemy-spawner and hero starters yield no game tile. Random starters also
		// return false, because InitFieldStarterIDs leaves their tile ID INVALID.
		if( mStartsWith == GridTile.StarterType.Empty || 
			mStartsWith == GridTile.StarterType.EnemySpawner ||
			mStartsWith == GridTile.StarterType.SpecificEnemy ||
			mStartsWith == GridTile.StarterType.HeroSpawner )
		{
			return false;
		}

		if( mStarterGameTileID == TileSet.ID.INVALID )
		{
			return false;
		}

		return true;
	}
}
