/*
 * Plays a twelve-turn demo of wave spawning on a turn-based level with two waves and one zone of
 * four spawner tiles. The level is installed as LevelData.Instance before the tracker is reset.
 * Each turn then awards a point, lets the tracker spawn if it allows, and prints the wave, the
 * enemies spawned and those alive. Every third turn all living enemies count as kills and their
 * tiles are cleared.
 */
using System;
using System.Linq;
using Newtonsoft.Json;

/// <summary>
/// Does the engine's part for a turn-based level that spawns in two waves, and prints each turn.
/// </summary>
public class Program
{
	public static void Main()
	{
		LevelData level = new LevelData();
		level.mPlayMode = Game.Flow.TurnBased;
		level.mSpawnMethod = Game.SpawnRate.Waves;
		level.mNumberWaves = 2;
		level.mMaxZombiesPerZone = 4;
		level.mSpawnWaves[1] = JsonConvert.DeserializeObject<SpawnWaveDesc>( "{\"swdwct\":3,\"swdstim\":2,\"swdcpsmin\":1,\"swdspsmax\":2,\"swdicpsaxs\":1,\"swdstwcd\":2,\"swdasids\":5}" );
		level.mSpawnWaves[2] = JsonConvert.DeserializeObject<SpawnWaveDesc>( "{\"swdwct\":4,\"swdstim\":1,\"swdcpsmin\":2,\"swdspsmax\":2,\"swdicpsaxs\":0,\"swdstwcd\":0,\"swdasids\":10}" );
		LevelData.Instance = level;

		BoardZone zone = new BoardZone();
		for( int tile = 0; tile < 4; ++tile )
		{
			zone.mSpawnerTiles.Add( new GridTile() );
		}
		SpawnActionTracker tracker = new SpawnActionTracker();
		tracker.Reset( zone );

		int wave = tracker.GetCurrentWave();
		int killed = 0;
		for( int turn = 1; turn <= 12; ++turn )
		{
			tracker.AwardActionPoint();
			int alive = zone.mSpawnerTiles.Count( tile => tile.mActor != null );
			int spawned = 0;
			if( tracker.CanSpawnEnemy( alive, killed ) )
			{
				tracker.SpawnEnemy( zone, alive, killed );
				// This is the rise in occupied tiles, so an enemy with no free tile to land on is
				// not counted.
				spawned = zone.mSpawnerTiles.Count( tile => tile.mActor != null ) - alive;
			}
			if( tracker.GetCurrentWave() != wave )
			{
				// Kills count per wave.
				wave = tracker.GetCurrentWave();
				killed = 0;
			}
			alive += spawned;
			Console.WriteLine( "Turn {0,2}: wave {1}, enemies spawned {2}, enemies alive {3}", turn, wave, spawned, alive );

			if( turn % 3 == 0 )
			{
				killed += alive;
				zone.mSpawnerTiles.ForEach( tile => tile.mActor = null );
			}
		}
	}
}
