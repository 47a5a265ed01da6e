using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A part of the board with its own spawner tiles.
/// </summary>
public class BoardZone
{
	public List<GridTile> 		mSpawnerTiles		= new List<GridTile>();
	public int 					mWavesStarted		= 0;

	// Puts a new actor on the given tile, or on a free spawner tile when none is given; null when
	// there is no free tile.
	public Actor SpawnActor( Actor.Type type, GridTile location )
	{
		GridTile tile = location ?? mSpawnerTiles.FirstOrDefault( spawner => spawner.mActor == null );
		if( tile == null || tile.mActor != null )
		{
			return null;
		}
		tile.mActor											= new Actor( type );
		return tile.mActor;
	}

	public void OnNextWaveStarted()
	{
		++mWavesStarted;
	}
}
