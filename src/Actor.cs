/*
 * An enemy or hero on the board, flagged once it has come out of a spawner.
 */
using System;

public class Actor
{
	public enum Type
	{
		Enemy,
		Hero
	}

	public Actor.Type 			mType;
	public bool 				mAppearedFromSpawner	= false;

	public Actor( Actor.Type type )
	{
		mType												= type;
	}

	public void OnAppearedFromSpawner()
	{
		mAppearedFromSpawner								= true;
	}
}
