using System;

public class HeroSet
{
	public enum ID
	{
		INVALID,
		Survivor
	}

	// Index i names ID i; saved levels store the hash code of a name.
	public static readonly string[] 	msHeroSetIDNameList		= Enum.GetNames( typeof( HeroSet.ID ) );
}
