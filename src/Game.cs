using System;

/// <summary>
/// The game's enums. Level JSON stores SpawnerID as a number; the level digest stores Mode, GoalType,
/// Mechanics and ToolType as names.
/// </summary>
public class Game
{
	public enum Flow
	{
		TurnBased,
		RealTime
	}

	public enum SpawnRate
	{
		Continuous,
		Waves
	}

	// One ID per wave number from 0 to LevelData.msMaxWaves.
	public enum SpawnWaveID
	{
		Wave0,
		Wave1,
		Wave2,
		Wave3,
		Wave4,
		Wave5
	}

	[Flags]
	public enum GoalType
	{
		None			= 0,
		CollectKills	= 1
	}

	public enum Mode
	{
		Normal
	}

	public enum Mechanics
	{
		None
	}

	public enum ToolType
	{
		None
	}

	// Bit flag directions for spawner
	[Flags]
	public enum SpawnerID
	{
		None			= 0,
		North			= 1,
		East			= 2,
		South			= 4,
		West			= 8
	}
}
