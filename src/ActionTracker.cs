/*
 * Gates actions by counting awarded points in turn-based flow, or by a delay timer in realtime
 * flow. Init sets the point requirement and delay and clears progress. AwardActionPoint builds
 * toward the threshold, CanTakeAction reports readiness, and MarkHasTakenAction spends the points
 * and restarts the timer.
 */
using UnityEngine;
using System;
using System.Linq;

public class ActionTracker
{
	protected Game.Flow 	mGameFlow;
	protected bool 			mCanTakeAction						= false;
	protected int 			mActionPoints		 				= 0;
	protected LbUtilTimer 	mTimer 			  					= new LbUtilTimer();
	protected int 			mActionPointsNeeded					= 1;
	protected float 		mTimerDelay							= 0f;

	public ActionTracker()
	{
	}

	public int currentActionPoints { get { return mActionPoints; } set { mActionPoints = value; } }

	/// <summary>
	/// Rounds a fractional requirement to the nearest int, so 2.4 needs 2 points.
	/// </summary>
	public virtual void Init( float pointsNeeded, float realtimeDelay )
	{
		Init( Mathf.RoundToInt( pointsNeeded ), realtimeDelay );
	}

	public virtual void Init( int pointsNeeded, float realtimeDelay )
	{
		SetGameFlow( LevelData.Instance.mPlayMode );

		// A negative requirement becomes 0, and ResetActionStatus then makes the tracker ready at
		// once in turn-based flow.
		mActionPointsNeeded 								= Math.Max( pointsNeeded, 0 );
		mTimer.ResetTimer();
		mTimerDelay											= realtimeDelay;

		ResetActionStatus();
	}

	public void ResetActionStatus()
	{
		mActionPoints 										= 0;
		mCanTakeAction										= ( mActionPointsNeeded == 0 );
	}

	public void SetGameFlow( Game.Flow mode )
	{
		mGameFlow											= mode;
	}

	public void AwardActionPoint( bool GiveFullAward = false )
	{
		if( mGameFlow != Game.Flow.TurnBased )
		{
			return;
		}

		// With 3 points needed, the third ordinary award makes 3 % 3 == 0, which sets the ready
		// flag and zeroes the count. A full award does the same at once.
		if( GiveFullAward )
		{
			mCanTakeAction = true;
			mActionPoints = 0;
		}
		else if( mActionPointsNeeded == 0 || ( ++mActionPoints ) % mActionPointsNeeded == 0 )
		{
			mCanTakeAction = true;
			mActionPoints = 0;
		}
	}

	public void MarkHasTakenAction()
	{
		mActionPoints -= mActionPointsNeeded;
		mActionPoints = Mathf.Max( mActionPoints, 0 );
		if( mActionPoints == 0 )
		{
			ResetActionStatus();
		}
		mTimer.SetExpireDuration( mTimerDelay );
	}

	public bool CanTakeAction()
	{
		if( mGameFlow == Game.Flow.RealTime )
		{
			return mTimer.IsTimerExpired();
		}

		return mCanTakeAction;
	}

	public int TurnsTillNextAction()
	{
		return Mathf.Max( mActionPointsNeeded - mActionPoints, 0 );
	}

	public float PercentTillNextAction()
	{
		if( mGameFlow == Game.Flow.RealTime )
		{
			return mTimer.GetTimeRemainingInSecs() / mTimerDelay;
		}

		return (float)( mActionPointsNeeded - mActionPoints ) / mActionPointsNeeded;
	}
}
