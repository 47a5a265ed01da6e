using System;

/// <summary>
/// A timer on the real clock. A timer that is off counts as expired.
/// </summary>
public class LbUtilTimer
{
	protected bool 			mIsTimerOn				= false;
	protected DateTime 		mExpireTime;

	public void ResetTimer()
	{
		mIsTimerOn											= false;
	}

	public void SetExpireDuration( float seconds )
	{
		mIsTimerOn											= true;
		mExpireTime											= DateTime.UtcNow.AddSeconds( seconds );
	}

	public bool IsTimerOn()
	{
		return mIsTimerOn;
	}

	public bool IsTimerExpired()
	{
		return ( !mIsTimerOn || DateTime.UtcNow >= mExpireTime );
	}

	public float GetTimeRemainingInSecs()
	{
		return IsTimerExpired() ? 0f : (float)( mExpireTime - DateTime.UtcNow ).TotalSeconds;
	}
}
