/*
 * Holds one level's settings, shared through the static Instance that the spawn code and the tests
 * replace; the getters read one wave's spawn settings by wave number.
 */
using System;

/// <summary>
/// The level being played. Wave 0 holds continuous spawning's settings; waves count from 1.
/// </summary>
public class LevelData
{
	public const int 				msMaxColumnsOnScreen	= 9;
	public const int 				msMaxRowsOnScreen		= 9;
	public const int 				msMaxWaves				= 5;

	protected static LevelData 		msInstance				= new LevelData();

	public Game.Flow 				mPlayMode;
	public Game.SpawnRate 			mSpawnMethod;
	public Game.GoalType 			mGameGoals;
	public int 						mMaxZombiesPerZone;
	public int 						mNumberWaves;
	/// <summary>
	/// The array has one slot more than msMaxWaves, so wave numbers 0 to 5 index it directly and
	/// any other number throws.
	/// </summary>
	public SpawnWaveDesc[] 			mSpawnWaves				= new SpawnWaveDesc[msMaxWaves + 1];
	public TileSet 					mTileSet;

	public LevelData()
	{
		for( int wave = 0; wave <= msMaxWaves; ++wave )
		{
			// Every slot gets a default description, so the getters never meet null unless a
			// caller stores one.
			mSpawnWaves[wave]								= new SpawnWaveDesc();
		}
	}

	public static LevelData Instance { get { return msInstance; } set { msInstance = value; } }

	public bool IsGameGoalType( Game.GoalType type )
	{
		// True when any bit of type is set in mGameGoals; passing None always gives false.
		return ( mGameGoals & type ) != 0;
	}

	public int GetWaveCountTotal( int wave )
	{
		return mSpawnWaves[wave].mWaveCountTotal;
	}

	public float GetSpawnTimer( int wave )
	{
		return mSpawnWaves[wave].mSpawnTimer;
	}

	public int GetMinCountPerSpawn( int wave )
	{
		return mSpawnWaves[wave].mCountPerSpawnMin;
	}

	public int GetMaxCountPerSpawn( int wave )
	{
		return mSpawnWaves[wave].mCountPerSpawnMax;
	}

	public int GetIncCountPerSpawnAfterXSpawns( int wave )
	{
		return mSpawnWaves[wave].mIncCountPerSpawnAfterXSpawns;
	}

	public float GetSpawnTimerWaveCooldown( int wave )
	{
		return mSpawnWaves[wave].mSpawnTimerWaveCooldown;
	}

	public TileSet GetTileSet()
	{
		return mTileSet;
	}
}
