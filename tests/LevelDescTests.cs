/*
 * Checks how level JSON becomes board, grid tile, spawn wave and digest descriptions. ReadGridTile
 * installs a fresh LevelData holding a known tile set, then resolves the grid tile ID and the
 * starter IDs against it. Each case therefore depends on which IDs NewTileSet maps. Starters are
 * given as hash codes of ID names.
 */
using Newtonsoft.Json;
using Xunit;

// Hash codes are those Mono gives the names, as a saved level stores them.
public class LevelDescTests
{
	const int 		msBasicRedHC			= 1932978116;
	const int 		msPowerupTreasureHC		= -355542563;
	const int 		msTeleporterEntryHC		= 1168362501;
	const int 		msZombieHC				= -455731346;
	const int 		msSurvivorHC			= 1563260611;
	/// <summary>
	/// This matches no ID name, so each lookup made with it here gives INVALID.
	/// </summary>
	const int 		msUnknownHC				= -2076938082;

	static TileSet NewTileSet()
	{
		TileSet tileSet = new TileSet();
		tileSet.mTiles[TileSet.ID.GridPlayable] = new Tile( Tile.Type.GridPlayable, Tile.MatchType.UNCLASSIFIED );
		tileSet.mTiles[TileSet.ID.GridWalkable] = new Tile( Tile.Type.GridWalkable, Tile.MatchType.UNCLASSIFIED );
		tileSet.mTiles[TileSet.ID.GridWalkableSpawner] = new Tile( Tile.Type.GridWalkableSpawner, Tile.MatchType.UNCLASSIFIED );
		tileSet.mTiles[TileSet.ID.GridEdgeSolid] = new Tile( Tile.Type.GridEdgeSolid, Tile.MatchType.UNCLASSIFIED );
		tileSet.mTiles[TileSet.ID.GridEdgeFence] = new Tile( Tile.Type.GridEdgeFence, Tile.MatchType.UNCLASSIFIED );
		tileSet.mTiles[TileSet.ID.BasicRed] = new Tile( Tile.Type.Basic, Tile.MatchType.Red );
		tileSet.mTiles[TileSet.ID.PowerupTreasure] = new Tile( Tile.Type.PowerupTreasure, Tile.MatchType.UNCLASSIFIED );
		// TeleporterExit is left out, so looking it up gives Tile.Type.INVALID.
		tileSet.mTiles[TileSet.ID.TeleporterEntry] = new Tile( Tile.Type.TeleporterEntry, Tile.MatchType.UNCLASSIFIED );
		return tileSet;
	}

	// Reads a grid tile as a level load does, with the level's tile set.
	static GridTileDesc ReadGridTile( string json )
	{
		LevelData.Instance = new LevelData { mTileSet = NewTileSet() };
		GridTileDesc desc = JsonConvert.DeserializeObject<GridTileDesc>( json );
		desc.InitFieldGridTileID( LevelData.Instance.GetTileSet() );
		desc.InitFieldStarterIDs( LevelData.Instance.GetTileSet() );
		return desc;
	}

	[Fact]
	public void BoardLaysOutFromLevelJson()
	{
		BoardDesc board = JsonConvert.DeserializeObject<BoardDesc>( "{\"bdcol\":7,\"bdrow\":8,\"bdhstr\":0}" );
		Assert.Equal( 7, board.mColumns );
		Assert.Equal( 8, board.mRows );
		// Rows are laid out nine slots apart whatever the column count, so (2, 3) gives 2 + 3 × 9
		// = 29.
		Assert.Equal( LevelData.msMaxColumnsOnScreen, board.Stride() );
		Assert.Equal( 2 + 3 * LevelData.msMaxColumnsOnScreen, board.GPosToIndex( 2, 3 ) );

		board.SetDefaults();
		// SetDefaults sets columns, rows and the third field all to 9.
		Assert.Equal( "{\"bdcol\":9,\"bdrow\":9,\"bdhstr\":9}", JsonConvert.SerializeObject( board ) );
	}

	/// <summary>
	/// Behavior 0 and 1 give the playable and walkable grid tiles, and walkable with starter 9
	/// (EnemySpawner) gives the spawner tile. Behavior 2 (Edge) picks fence or solid by its starter
	/// hash code.
	/// </summary>
	[Theory]
	[InlineData( "{\"gtdBeh\":0}", TileSet.ID.GridPlayable )]
	[InlineData( "{\"gtdBeh\":1}", TileSet.ID.GridWalkable )]
	[InlineData( "{\"gtdBeh\":1,\"gtdStrt\":9}", TileSet.ID.GridWalkableSpawner )]
	[InlineData( "{\"gtdBeh\":2,\"gtdStrtHC\":-1811360526}", TileSet.ID.GridEdgeFence )]
	[InlineData( "{\"gtdBeh\":2,\"gtdStrtHC\":1932978116}", TileSet.ID.GridEdgeSolid )]
	public void GridTileIDResolvesAgainstTileSet( string json, TileSet.ID expected )
	{
		Assert.Equal( expected, ReadGridTile( json ).mGridTileID );
	}

	[Fact]
	public void StarterIDsResolveFromHashCodes()
	{
		EnemySet enemySet = new EnemySet();
		enemySet.mMatchTypes[EnemySet.ID.Zombie] = Tile.MatchType.Blue;

		// Starter 8 is SpecificEnemy in GridTile.StarterType's order.
		GridTileDesc enemy = ReadGridTile( "{\"gtdStrt\":8,\"gtdStrtHC\":" + msZombieHC + "}" );
		Assert.Equal( EnemySet.ID.Zombie, enemy.mStarterEnemyID );
		// An enemy starter takes its match type from the enemy set, here Blue.
		Assert.Equal( Tile.MatchType.Blue, enemy.GetMatchType( NewTileSet(), enemySet ) );
		Assert.Equal( EnemySet.ID.INVALID, ReadGridTile( "{\"gtdStrt\":8,\"gtdStrtHC\":" + msUnknownHC + "}" ).mStarterEnemyID );
		// Starter 10 is HeroSpawner, resolved against the hero names.
		Assert.Equal( HeroSet.ID.Survivor, ReadGridTile( "{\"gtdStrt\":10,\"gtdStrtHC\":" + msSurvivorHC + "}" ).mStarterHeroID );
		Assert.Equal( TileSet.ID.INVALID, ReadGridTile( "{\"gtdStrt\":4,\"gtdStrtHC\":" + msUnknownHC + "}" ).mStarterGameTileID );

		// Starter 4 is SpecificTile, resolved against the tile set's names.
		GridTileDesc tile = ReadGridTile( "{\"gtdStrt\":4,\"gtdStrtHC\":" + msBasicRedHC + "}" );
		Assert.Equal( TileSet.ID.BasicRed, tile.mStarterGameTileID );
		// A tile ID comes before an enemy ID.
		tile.mStarterEnemyID = EnemySet.ID.Zombie;
		Assert.Equal( Tile.MatchType.Red, tile.GetMatchType( NewTileSet(), enemySet ) );
	}

	[Fact]
	public void GridTileTellsWhatItHolds()
	{
		// Starter 0 is Empty, which holds nothing to spawn.
		Assert.True( ReadGridTile( "{\"gtdStrt\":0}" ).IsEmpty() );
		Assert.False( ReadGridTile( "{\"gtdStrt\":0}" ).CanSpawnGameTile() );
		// Overlay 1 is Chains.
		Assert.True( ReadGridTile( "{\"gtdOver\":1}" ).IsChained() );
		Assert.True( ReadGridTile( "{\"gtdStrt\":9}" ).IsEnemySpawner() );

		// Underlay 6 is Slate6; the same enemy without an underlay has nothing buried.
		GridTileDesc buried = ReadGridTile( "{\"gtdUnd\":6,\"gtdStrt\":8,\"gtdStrtHC\":" + msZombieHC + "}" );
		Assert.True( buried.HasEnemy() );
		Assert.True( buried.HasBuriedObject() );
		Assert.False( ReadGridTile( "{\"gtdStrt\":8,\"gtdStrtHC\":" + msZombieHC + "}" ).HasBuriedObject() );

		// Starter 5 with the treasure's hash is a treasure, but the same starter with a basic
		// tile's hash is not, so the resolved tile's type decides.
		GridTileDesc treasure = ReadGridTile( "{\"gtdStrt\":5,\"gtdStrtHC\":" + msPowerupTreasureHC + "}" );
		Assert.True( treasure.HasTreasure() );
		Assert.True( treasure.CanSpawnGameTile() );
		Assert.False( ReadGridTile( "{\"gtdStrt\":5,\"gtdStrtHC\":" + msBasicRedHC + "}" ).HasTreasure() );

		// Starter 7 is SpecificProp. With no argument any teleporter counts; with an argument only
		// that end counts.
		GridTileDesc teleporter = ReadGridTile( "{\"gtdStrt\":7,\"gtdStrtHC\":" + msTeleporterEntryHC + "}" );
		Assert.True( teleporter.HasTeleporterOfType() );
		Assert.True( teleporter.HasTeleporterOfType( Tile.Type.TeleporterEntry ) );
		Assert.False( teleporter.HasTeleporterOfType( Tile.Type.TeleporterExit ) );
	}

	[Fact]
	public void GridTileSetDefaultsClearAndCopy()
	{
		GridTileDesc desc = ReadGridTile( "{\"gtdBeh\":1,\"gtdOver\":1,\"gtdStrt\":8,\"gtdStrtHC\":" + msZombieHC + "}" );
		// The copy keeps the starter IDs but not the resolved grid tile ID.
		GridTileDesc copy = new GridTileDesc( desc );
		Assert.Equal( EnemySet.ID.Zombie, copy.mStarterEnemyID );
		Assert.Equal( TileSet.ID.INVALID, copy.mGridTileID );

		// Clear leaves a walkable tile with nothing on it or over it.
		desc.Clear();
		Assert.Equal( GridTile.BehaviorType.Walkable, desc.mBehavior );
		Assert.True( desc.IsEmpty() );
		Assert.False( desc.IsChained() || desc.HasEnemy() );

		// SetDefaults gives a playable tile that starts with a random basic tile and has an enemy
		// health of -1.
		desc.SetDefaults();
		Assert.Equal( GridTile.BehaviorType.Playable, desc.mBehavior );
		Assert.Equal( GridTile.StarterType.RandomBasicTile, desc.mStartsWith );
		Assert.Equal( -1, desc.mStarterEnemyHealth );
	}

	[Fact]
	public void SpawnWavesReadIntoLevel()
	{
		LevelData level = new LevelData();
		level.mSpawnWaves[2] = JsonConvert.DeserializeObject<SpawnWaveDesc>( "{\"swdwct\":12,\"swdstim\":1.5,\"swdcpsmin\":2,\"swdspsmax\":4,\"swdicpsaxs\":3,\"swdstwcd\":6.5,\"swdasids\":5}" );
		// Each JSON key feeds one getter, read here for wave 2.
		Assert.Equal( 12, level.GetWaveCountTotal( 2 ) );
		Assert.Equal( 1.5f, level.GetSpawnTimer( 2 ) );
		Assert.Equal( 2, level.GetMinCountPerSpawn( 2 ) );
		Assert.Equal( 4, level.GetMaxCountPerSpawn( 2 ) );
		Assert.Equal( 3, level.GetIncCountPerSpawnAfterXSpawns( 2 ) );
		Assert.Equal( 6.5f, level.GetSpawnTimerWaveCooldown( 2 ) );
		// The spawner field is a flag set: 5 is North (1) plus South (4).
		Assert.Equal( Game.SpawnerID.North | Game.SpawnerID.South, level.mSpawnWaves[2].mActiveSpawnerIDs );
	}

	[Fact]
	public void LevelDigestLooksUpLevelsAndStars()
	{
		// Entry 2 leaves its mode, mechanics and tool fields out.
		LevelDigest digest = JsonConvert.DeserializeObject<LevelDigest>( "{\"Digest\":["
			+ "{\"ln\":1,\"s1\":100,\"s2\":200,\"s3\":300,\"m\":\"Normal\",\"gmg\":\"CollectKills\",\"gmm\":\"None\",\"t1\":\"None\",\"tut\":\"Swap\"},"
			+ "{\"ln\":2,\"s1\":150,\"s2\":250,\"s3\":350,\"gmg\":\"None\",\"tut\":\"Chain\"}]}" );
		Assert.Equal( Game.GoalType.CollectKills, digest.GetDigestForLevelNumber( 1 ).GameGoals );
		Assert.Equal( 2, digest.GetDigestForLevelNumber( 2 ).LevelNumber );
		// No entry has level 0 or level 3, so both lookups give null.
		Assert.Null( digest.GetDigestForLevelNumber( 0 ) );
		Assert.Null( digest.GetDigestForLevelNumber( 3 ) );
		Assert.Equal( 2, digest.GetLevelNumberForTutorialName( "Chain" ) );
		// An unknown tutorial name gives level 0.
		Assert.Equal( 0, digest.GetLevelNumberForTutorialName( "Teleport" ) );

		LevelDigestData level = digest.GetDigestForLevelNumber( 2 );
		// Level 2's thresholds are 150, 250 and 350. A score of exactly 350 earns 3 stars, 349
		// earns 2, and 10, below the first threshold, still earns 1.
		Assert.Equal( 3, level.GetStarsForScore( 350 ) );
		Assert.Equal( 2, level.GetStarsForScore( 349 ) );
		Assert.Equal( 1, level.GetStarsForScore( 10 ) );
	}
}
