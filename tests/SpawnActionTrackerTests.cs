/*
 * Checks SpawnActionTracker in continuous and wave spawning, in both turn-based and real-time
 * play. NewLevel installs a fresh LevelData.Instance with a cap of 10 per zone. The first JSON
 * string is wave 0 and the rest are waves 1 onward. Each test passes in the alive and kill counts
 * itself rather than reading them from the zone.
 */
using System.Linq;
using System.Threading;
using Newtonsoft.Json;
using Xunit;

public class SpawnActionTrackerTests
{
	// Sets up the level with wave 0 first, then the waves, and gives a zone of free spawner tiles.
	static BoardZone NewLevel( Game.Flow flow, Game.SpawnRate rate, int spawnerTiles, params string[] waves )
	{
		// The first string is wave 0, so the wave count is one less than the number of strings
		// given.
		LevelData level = new LevelData { mPlayMode = flow, mSpawnMethod = rate, mMaxZombiesPerZone = 10, mNumberWaves = waves.Length - 1 };
		for( int wave = 0; wave < waves.Length; ++wave )
		{
			level.mSpawnWaves[wave] = JsonConvert.DeserializeObject<SpawnWaveDesc>( waves[wave] );
		}
		LevelData.Instance = level;
		BoardZone zone = new BoardZone();
		zone.mSpawnerTiles.AddRange( Enumerable.Range( 0, spawnerTiles ).Select( tile => new GridTile() ) );
		return zone;
	}

	static int Alive( BoardZone zone )
	{
		return zone.mSpawnerTiles.Count( tile => tile.mActor != null );
	}

	static void Award( SpawnActionTracker tracker, int turns )
	{
		for( int turn = 0; turn < turns; ++turn )
		{
			tracker.AwardActionPoint();
		}
	}

	[Fact]
	public void ContinuousSpawnsEveryNTurnsWithGrowingCount()
	{
		// A spawn comes every 2 turns with 1 to 2 enemies each, and the count rises after 2
		// spawns.
		BoardZone zone = NewLevel( Game.Flow.TurnBased, Game.SpawnRate.Continuous, 10, "{\"swdstim\":2,\"swdcpsmin\":1,\"swdspsmax\":2,\"swdicpsaxs\":2}" );
		SpawnActionTracker tracker = new SpawnActionTracker();
		tracker.Reset( zone );
		Assert.Equal( 0, tracker.GetCurrentWave() );
		Assert.Equal( 2, tracker.TurnsTillNextSpawn() );
		Award( tracker, 1 );
		Assert.False( tracker.CanSpawnEnemy( 0, 0 ) );

		// Spawns 1 and 2 add one enemy each; by then the count has risen to 2, so spawns 3 and 4
		// add two each.
		int[] aliveAfterSpawn = { 1, 2, 4, 6 };
		for( int spawn = 0; spawn < aliveAfterSpawn.Length; ++spawn )
		{
			// The first spawn needs only one more point, since one was awarded above.
			Award( tracker, ( spawn == 0 ) ? 1 : 2 );
			Assert.True( tracker.CanSpawnEnemy( Alive( zone ), 0 ) );
			tracker.SpawnEnemy( zone, Alive( zone ), 0 );
			Assert.Equal( aliveAfterSpawn[spawn], Alive( zone ) );
			Assert.False( tracker.CanSpawnEnemy( Alive( zone ), 0 ) );
		}
		Assert.Equal( 2, tracker.GetCountPerSpawn() );
		Assert.All( zone.mSpawnerTiles.Where( tile => tile.mActor != null ), tile => Assert.True( tile.mActor.mAppearedFromSpawner ) );
	}

	[Fact]
	public void SpawnsStopAtZoneCapAndFailedSpawns()
	{
		BoardZone zone = NewLevel( Game.Flow.TurnBased, Game.SpawnRate.Continuous, 10, "{\"swdcpsmin\":3,\"swdspsmax\":3}" );
		LevelData.Instance.mMaxZombiesPerZone = 6;
		SpawnActionTracker tracker = new SpawnActionTracker();
		tracker.Reset( zone );
		// With 4 alive and a cap of 6, only 2 of the 3 enemies fit.
		Assert.True( tracker.CanSpawnEnemy( 4, 0 ) );
		tracker.SpawnEnemy( zone, 4, 0 );
		Assert.Equal( 2, Alive( zone ) );
		Assert.False( tracker.CanSpawnEnemy( 6, 0 ) );

		// A zone with one free tile takes only one of the three, as SpawnActor finds no free tile
		// for the rest.
		BoardZone smallZone = new BoardZone();
		smallZone.mSpawnerTiles.Add( new GridTile() );
		tracker.SpawnEnemy( smallZone, 0, 0 );
		Assert.Equal( 1, Alive( smallZone ) );
	}

	[Fact]
	public void WavesWaitForKillsCoolDownAndStopAfterLastWave()
	{
		// Wave 0 is empty. Wave 1 spawns two, one per turn, then cools down for 2 turns. Wave 2
		// spawns two at once.
		BoardZone zone = NewLevel( Game.Flow.TurnBased, Game.SpawnRate.Waves, 4, "{}",
			"{\"swdwct\":2,\"swdstim\":1,\"swdcpsmin\":1,\"swdspsmax\":1,\"swdstwcd\":2}",
			"{\"swdwct\":2,\"swdstim\":1,\"swdcpsmin\":2,\"swdspsmax\":2}" );
		SpawnActionTracker tracker = new SpawnActionTracker();
		tracker.Reset( zone );
		// Reset enters wave 1 and counts it as started on the zone.
		Assert.Equal( Game.SpawnWaveID.Wave1, tracker.GetCurrentWaveID() );
		Assert.Equal( 1, zone.mWavesStarted );
		for( int spawn = 0; spawn < 2; ++spawn )
		{
			Award( tracker, 1 );
			Assert.True( tracker.CanSpawnEnemy( Alive( zone ), 0 ) );
			tracker.SpawnEnemy( zone, Alive( zone ), 0 );
		}
		Assert.Equal( 2, Alive( zone ) );

		// The wave has spawned its total: it waits for as many kills, then for the cooldown.
		Award( tracker, 1 );
		// One kill is short of wave 1's total of 2.
		Assert.False( tracker.CanSpawnEnemy( 0, 1 ) );
		zone.mSpawnerTiles.ForEach( tile => tile.mActor = null );
		// Kills now match, but the cooldown's turns have not passed.
		Assert.False( tracker.CanSpawnEnemy( 0, 2 ) );
		Award( tracker, 1 );
		Assert.False( tracker.CanSpawnEnemy( 0, 2 ) );
		Award( tracker, 1 );
		Assert.True( tracker.CanSpawnEnemy( 0, 2 ) );

		// Wave 2 spawns its own count per spawn.
		tracker.SpawnEnemy( zone, 0, 2 );
		Assert.Equal( 2, tracker.GetCurrentWave() );
		Assert.Equal( 2, zone.mWavesStarted );
		Assert.Equal( 2, Alive( zone ) );

		// Wave 2 has spawned its total and is the last wave, so no further spawn comes.
		Award( tracker, 3 );
		Assert.False( tracker.CanSpawnEnemy( 0, 2 ) );
		Award( tracker, 3 );
		Assert.False( tracker.CanSpawnEnemy( 0, 2 ) );
	}

	[Fact]
	public void RealTimeSpawnsWhenTimerExpiresAndStallsWithoutTimer()
	{
		BoardZone zone = NewLevel( Game.Flow.RealTime, Game.SpawnRate.Continuous, 4, "{\"swdstim\":0.2,\"swdcpsmin\":1,\"swdspsmax\":1}" );
		SpawnActionTracker tracker = new SpawnActionTracker();
		tracker.Reset( zone );
		// Right after Reset the 0.2 second timer is still running.
		Assert.False( tracker.CanSpawnEnemy( 0, 0 ) );
		Thread.Sleep( 300 );
		Assert.True( tracker.CanSpawnEnemy( 0, 0 ) );
		tracker.SpawnEnemy( zone, 0, 0 );
		Assert.Equal( 1, Alive( zone ) );
		Assert.False( tracker.CanSpawnEnemy( 1, 0 ) );

		// With a zero spawn timer, real-time spawning is not ready after Reset.
		LevelData.Instance.mSpawnWaves[0].mSpawnTimer = 0f;
		tracker.Reset( zone );
		Assert.False( tracker.CanSpawnEnemy( 0, 0 ) );
	}

	[Fact]
	public void CollectKillsGoalSpawnsNoMoreThanKillsRemaining()
	{
		BoardZone zone = NewLevel( Game.Flow.TurnBased, Game.SpawnRate.Continuous, 4, "{\"swdcpsmin\":1,\"swdspsmax\":1}" );
		// 3 kills needed and 1 made leaves 2. With 2 enemies alive none may spawn; with 1 alive
		// one may.
		LevelData.Instance.mGameGoals = Game.GoalType.CollectKills;
		GameControl.Objectives().mKillsNeeded = 3;
		GameControl.Objectives().mKillsMade = 1;
		SpawnActionTracker tracker = new SpawnActionTracker();
		tracker.Reset( zone );
		Assert.False( tracker.CanSpawnEnemy( 2, 1 ) );
		Assert.True( tracker.CanSpawnEnemy( 1, 1 ) );
	}
}
