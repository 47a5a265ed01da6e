/*
 * Decides when a board zone may spawn enemies and how many it spawns each time. In turn-based flow
 * an ActionTracker counts awarded turns; in realtime flow a timer has to run out. In wave mode the
 * status goes from Spawning to WaitingToStartCooldown once the wave's quota has spawned. It moves
 * to WaitingToRestartSpawning once that many enemies are killed and the cooldown starts, and back
 * to Spawning when the next spawn begins a new wave. Reset must run first, and CanSpawnEnemy is
 * checked before each SpawnEnemy.
 */
using UnityEngine;
using System;
using System.Linq;

public class SpawnActionTracker
{
	public enum Status
	{
		Spawning,
		WaitingToStartCooldown,
		WaitingToRestartSpawning
	}

	protected ActionTracker 		mTurnTracker 		= new ActionTracker();
	protected ActionTracker 		mPostWaveTurnTracker= new ActionTracker();
	protected LbUtilTimer 			mTimer 				= new LbUtilTimer();
	// Information for ending a wave
	protected int 					mTotalSpawnCount		= 0;
	// Information for both
	protected int					mTotalSpawnEvents 	= 0;
	protected int 					mCurrentWave 		= 0;
	protected int  					mCurrentCountPerSpawn= 0;
	protected SpawnActionTracker.Status	mStatus;

	public SpawnActionTracker()
	{
	}

	public void Reset( BoardZone zone = null )
	{
		mTotalSpawnCount									= 0;
		mTotalSpawnEvents									= 0;
		// Wave mode numbers waves from 1; other spawn methods stay on wave 0.
		mCurrentWave 										= ( LevelData.Instance.mSpawnMethod == Game.SpawnRate.Waves ) ? 1 : 0;
		mCurrentCountPerSpawn								= LevelData.Instance.GetMinCountPerSpawn( mCurrentWave );
		mStatus												= SpawnActionTracker.Status.Spawning;

		// Reset the action trackers
		if( LevelData.Instance.mPlayMode == Game.Flow.TurnBased )
		{
			// The spawn timer value serves as the number of turns between spawns, rounded by
			// ActionTracker.Init.
			mTurnTracker.Init( LevelData.Instance.GetSpawnTimer( mCurrentWave ), 0f );
		}

		ResetActionTimers();

		// Tell the board that waves have begun
		if( LevelData.Instance.mSpawnMethod == Game.SpawnRate.Waves && zone != null )
		{
			zone.OnNextWaveStarted();
		}
	}

	public void ResetActionTimers()
	{
		if( LevelData.Instance.mPlayMode == Game.Flow.TurnBased )
		{
			// Spends the tracker's points, so the next spawn needs the full count of awarded turns
			// again.
			mTurnTracker.MarkHasTakenAction();
		}
		else if( LevelData.Instance.mPlayMode == Game.Flow.RealTime )
		{
			if( LevelData.Instance.GetSpawnTimer( mCurrentWave ) > 0f )
			{
				mTimer.SetExpireDuration( LevelData.Instance.GetSpawnTimer( mCurrentWave ) );
			}
			else
			{
				mTimer.ResetTimer();
			}
		}
	}

	public void AwardActionPoint( bool GiveFullAward = false )
	{
		if( LevelData.Instance.mPlayMode == Game.Flow.TurnBased )
		{
			mTurnTracker.AwardActionPoint( GiveFullAward );
		}
	}

	public bool CanSpawnEnemy( int enemiesAliveCount, int enemiesKilledCount )
	{
		if( LevelData.Instance.mSpawnMethod == Game.SpawnRate.Waves )
		{
			if( WaveHasFinishedSpawning() )
			{
				// If the wave has stopped spawning,
				// wait for all the enemies left alive to be killed before starting the
				// timer to spawn next wave
				if( enemiesKilledCount < LevelData.Instance.GetWaveCountTotal( mCurrentWave ) )
				{
					return false;
				}
				else
				{
					// This check has a side effect: it moves the wave to WaitingToRestartSpawning
					// and starts the cooldown.
					MarkWaveHasEnded();
				}
			}

			if( WaveHasEnded() )
			{
				// If enough time has passed since last wave finished spawning
				// start next wave.

				if( !CanStartNextWave() )
				{
					// Once the last configured wave has ended, this stays false until Reset.
					return false;
				}
			}
		}

		// If the game goal is to collected kills, don't spawn enough enemies to get past the remaining enemies to kill.
		if( LevelData.Instance.IsGameGoalType( Game.GoalType.CollectKills ) &&
			enemiesAliveCount >= GameControl.Objectives().GetKillsRemaining() )
		{
			return false;
		}

		// Realtime spawning needs the timer to be switched on as well as expired. Any other flow
		// never spawns.
		if( enemiesAliveCount < LevelData.Instance.mMaxZombiesPerZone )
		{
			if( LevelData.Instance.mPlayMode == Game.Flow.TurnBased )
			{
				return mTurnTracker.CanTakeAction();
			}
			else if( LevelData.Instance.mPlayMode == Game.Flow.RealTime )
			{
				if( mTimer.IsTimerOn() && mTimer.IsTimerExpired() )
				{
					return true;
				}
			}
		}

		return false;
	}

	public void SpawnEnemy( BoardZone zone, int enemiesAliveCount, int enemiesKilledCount, GridTile specificLocation = null )
	{
		if( LevelData.Instance.mSpawnMethod == Game.SpawnRate.Waves )
		{
			// The wave advances here, on the first spawn after the cooldown, not at the moment the
			// cooldown ends.
			if( WaveHasEnded() )
			{
				MarkNextWaveHasStarted();
				zone.OnNextWaveStarted();
			}
		}

		int count = enemiesAliveCount + GetCountPerSpawn();
		// Spawns up to the per-spawn count but never past the zone cap. With 2 alive, 3 per spawn
		// and a cap of 4, it tries indices 2 and 3, so two spawns. A null actor is not counted.
		for( int enemyIndex = enemiesAliveCount; enemyIndex < count && enemyIndex < LevelData.Instance.mMaxZombiesPerZone; ++enemyIndex )
		{
			Actor newActor = zone.SpawnActor( Actor.Type.Enemy, specificLocation );
			if( newActor != null )
			{
				++mTotalSpawnCount;
				newActor.OnAppearedFromSpawner();
			}
			
			// Reaching the wave quota returns at once, which skips the timer reset and event
			// counting below. Cooldown timing starts later, in MarkWaveHasEnded.
			if( LevelData.Instance.mSpawnMethod == Game.SpawnRate.Waves && mTotalSpawnCount >= LevelData.Instance.GetWaveCountTotal( mCurrentWave ) )
			{
				MarkWaveHasFinishedSpawning();
				return;
			}
		}
	
		// After an attempt to spawn, reset the spawn timers.
		ResetActionTimers();

		++mTotalSpawnEvents;

		// Every Nth spawn event raises the count by one, kept within the wave's min and max. With
		// N 2, min 1 and max 3, events 2 and 4 give 2 and 3, and later events leave it at 3.
		if( LevelData.Instance.GetIncCountPerSpawnAfterXSpawns( mCurrentWave ) > 0 && mTotalSpawnEvents % LevelData.Instance.GetIncCountPerSpawnAfterXSpawns( mCurrentWave ) == 0 )
		{
			mCurrentCountPerSpawn = Mathf.Clamp( ++mCurrentCountPerSpawn, LevelData.Instance.GetMinCountPerSpawn( mCurrentWave ), LevelData.Instance.GetMaxCountPerSpawn( mCurrentWave ) );
		}
	}

	public int GetCurrentWave()
	{
		return mCurrentWave;
	}

	public Game.SpawnWaveID GetCurrentWaveID()
	{
		return (Game.SpawnWaveID)mCurrentWave;
	}

	public int GetCountPerSpawn()
	{
		return mCurrentCountPerSpawn;
	}

	public int TurnsTillNextSpawn()
	{
		return mTurnTracker.TurnsTillNextAction();
	}

	private bool WaveHasFinishedSpawning()
	{
		return mStatus == SpawnActionTracker.Status.WaitingToStartCooldown;
	}

	private bool WaveHasEnded()
	{
		return mStatus == SpawnActionTracker.Status.WaitingToRestartSpawning;
	}

	private bool CanStartNextWave()
	{
		return mCurrentWave < LevelData.Instance.mNumberWaves;
	}

	private void MarkWaveHasFinishedSpawning()
	{
		mStatus 											= SpawnActionTracker.Status.WaitingToStartCooldown;
	}

	private void MarkWaveHasEnded()
	{
		mStatus												= SpawnActionTracker.Status.WaitingToRestartSpawning;
		if( LevelData.Instance.mPlayMode == Game.Flow.TurnBased )
		{
			// A zero cooldown makes the re-initialized tracker ready at once, because Init clears
			// points and readiness holds when no points are needed.
			mTurnTracker.Init( LevelData.Instance.GetSpawnTimerWaveCooldown( mCurrentWave ), 0f );
		}
		else if( LevelData.Instance.mPlayMode == Game.Flow.RealTime )
		{
			mTimer.SetExpireDuration( LevelData.Instance.GetSpawnTimerWaveCooldown( mCurrentWave ) );
		}
	}

	private void MarkNextWaveHasStarted()
	{
		mStatus 											= SpawnActionTracker.Status.Spawning;
		mCurrentWave										= Mathf.Min( mCurrentWave + 1, LevelData.msMaxWaves );
		if( LevelData.Instance.mPlayMode == Game.Flow.TurnBased )
		{
			mTurnTracker.Init( LevelData.Instance.GetSpawnTimer( mCurrentWave ), 0f );
		}
		else if( LevelData.Instance.mPlayMode == Game.Flow.RealTime )
		{
			if( LevelData.Instance.GetSpawnTimer( mCurrentWave ) > 0f )
			{
				mTimer.SetExpireDuration( LevelData.Instance.GetSpawnTimer( mCurrentWave ) );
			}
			else
			{
				mTimer.ResetTimer();
			}
		}
		// Each wave starts at its own min count per spawn, as Reset does for the first.
		mCurrentCountPerSpawn								= LevelData.Instance.GetMinCountPerSpawn( mCurrentWave );
		// The quota and event counts restart, so the new wave's total and its growth steps count
		// from zero.
		mTotalSpawnCount 			  						= 0;
		mTotalSpawnEvents									= 0;
	}
}
