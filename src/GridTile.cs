using System;

/// <summary>
/// A cell of the board and the actor standing on it. Level JSON stores the enums as numbers, so
/// their order is the format.
/// </summary>
public class GridTile
{
	public enum BehaviorType
	{
		Playable,
		Walkable,
		Edge
	}

	public enum UnderlayType
	{
		NoUnderlay,
		Slate1,
		Slate2,
		Slate3,
		Slate4,
		Slate5,
		Slate6
	}

	public enum OverlayType
	{
		NoOverlay,
		Chains
	}

	public enum StarterType
	{
		Empty,
		RandomBasicTile,
		RandomBarrier,
		DropTileSpawner,
		SpecificTile,
		SpecificPowerup,
		SpecificCollectible,
		SpecificProp,
		SpecificEnemy,
		EnemySpawner,
		HeroSpawner
	}

	public Actor 				mActor				= null;

	public static bool IsTypePlayable( GridTile.BehaviorType type )
	{
		return ( type == GridTile.BehaviorType.Playable );
	}

	public static bool IsTypeWalkable( GridTile.BehaviorType type )
	{
		return ( type == GridTile.BehaviorType.Walkable );
	}

	public static bool IsTypeEdge( GridTile.BehaviorType type )
	{
		return ( type == GridTile.BehaviorType.Edge );
	}
}
