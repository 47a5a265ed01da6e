using System;
using UnityEngine;

/// <summary>
/// The running game's control, holding the level's objectives.
/// </summary>
public class GameControl
{
	protected static GameObjectives 	msObjectives		= new GameObjectives();

	public static GameObjectives Objectives()
	{
		return msObjectives;
	}
}

public class GameObjectives
{
	public int 					mKillsNeeded		= 0;
	public int 					mKillsMade			= 0;

	public int GetKillsRemaining()
	{
		return Mathf.Max( mKillsNeeded - mKillsMade, 0 );
	}
}
