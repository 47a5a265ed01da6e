/*
 * Holds one wave's spawn settings: total count, spawn interval, per-spawn min, max and growth
 * step, cooldown and active spawner flags. Each one is read from and written to JSON under its
 * short key.
 */
using UnityEngine;
using System;
using Newtonsoft.Json;

[Serializable]
[JsonObject( MemberSerialization.OptIn )]
public class SpawnWaveDesc
{
	[JsonProperty("swdwct")]
	public int			mWaveCountTotal;
	[JsonProperty("swdstim")]
	public float		mSpawnTimer;
	[JsonProperty("swdcpsmin")]
	public int			mCountPerSpawnMin;
	[JsonProperty("swdspsmax")]
	public int			mCountPerSpawnMax;
	[JsonProperty("swdicpsaxs")]
	public int 			mIncCountPerSpawnAfterXSpawns;
	[JsonProperty("swdstwcd")]
	public float		mSpawnTimerWaveCooldown;
	// Bit flag directions for spawner
	[JsonProperty("swdasids")]
	public Game.SpawnerID			mActiveSpawnerIDs;
}
