/*
 * Checks ActionTracker: in turn-based play an action needs a number of awarded points, and in
 * real-time play it waits on a timer. NewTracker sets the flow on a fresh LevelData.Instance
 * before it builds and initialises the tracker.
 */
using System.Threading;
using Xunit;

// LevelData.Instance is one per program.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

public class ActionTrackerTests
{
	static ActionTracker NewTracker( Game.Flow flow, int pointsNeeded, float realtimeDelay )
	{
		LevelData.Instance = new LevelData { mPlayMode = flow };
		ActionTracker tracker = new ActionTracker();
		tracker.Init( pointsNeeded, realtimeDelay );
		return tracker;
	}

	[Fact]
	public void TurnBasedActionNeedsEarnedPoints()
	{
		ActionTracker tracker = NewTracker( Game.Flow.TurnBased, 3, 0f );
		Assert.False( tracker.CanTakeAction() );
		Assert.Equal( 1f, tracker.PercentTillNextAction() );
		tracker.AwardActionPoint();
		tracker.AwardActionPoint();
		Assert.Equal( 1, tracker.TurnsTillNextAction() );
		// With two of three points earned, one turn is left and a third of the wait is still to
		// go.
		Assert.Equal( 1f / 3f, tracker.PercentTillNextAction() );
		tracker.AwardActionPoint();
		Assert.True( tracker.CanTakeAction() );

		tracker.MarkHasTakenAction();
		Assert.False( tracker.CanTakeAction() );
		Assert.Equal( 3, tracker.TurnsTillNextAction() );
		// Awarding with true after an action gives the action back at once.
		tracker.AwardActionPoint( true );
		Assert.True( tracker.CanTakeAction() );
	}

	[Fact]
	public void RealTimeActionWaitsForTimer()
	{
		ActionTracker tracker = NewTracker( Game.Flow.RealTime, 1, 0.2f );
		Assert.True( tracker.CanTakeAction() );
		tracker.MarkHasTakenAction();
		tracker.AwardActionPoint( true );
		Assert.False( tracker.CanTakeAction() );
		// Just after the wait starts, some share of it remains.
		Assert.InRange( tracker.PercentTillNextAction(), 0.01f, 1f );
		// 300 ms outlasts the 0.2 second delay with some margin.
		Thread.Sleep( 300 );
		Assert.True( tracker.CanTakeAction() );
		Assert.Equal( 0f, tracker.PercentTillNextAction() );
	}

	[Fact]
	public void PointsNeededRoundHalfToEvenAndZeroAllowsEveryAction()
	{
		ActionTracker tracker = NewTracker( Game.Flow.TurnBased, 0, 0f );
		Assert.True( tracker.CanTakeAction() );
		tracker.MarkHasTakenAction();
		tracker.AwardActionPoint();
		Assert.True( tracker.CanTakeAction() );
		// A negative need acts like zero.
		tracker.Init( -2, 0f );
		Assert.True( tracker.CanTakeAction() );

		// 2.5 rounds to 2 here and 3.6 rounds to 4.
		tracker.Init( 2.5f, 0f );
		Assert.Equal( 2, tracker.TurnsTillNextAction() );
		tracker.Init( 3.6f, 0f );
		Assert.Equal( 4, tracker.TurnsTillNextAction() );
	}
}
