// Stand-in for the Unity engine's UnityEngine assembly: only the Mathf members the game's files call.
// The engine itself is not rebuilt here.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		// Rounds half to even, so 2.5 gives 2 and 3.5 gives 4.
		public static int RoundToInt( float f )
		{
			return (int)Math.Round( f );
		}

		public static int Max( int a, int b )
		{
			return ( a > b ) ? a : b;
		}

		public static int Min( int a, int b )
		{
			return ( a < b ) ? a : b;
		}

		public static int Clamp( int value, int min, int max )
		{
			return ( value < min ) ? min : ( value > max ) ? max : value;
		}
	}
}
