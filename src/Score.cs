using UnityEngine;

/// <summary>
/// Stars for a won level, from the share of the countdown left (Timer.percent): over 66 gives 3,
/// over 33 gives 2, else 1.
/// </summary>
public class Score {

	public static int Stars
	{
		get
		{
			if(Timer.percent > 66) return 3;
			if(Timer.percent > 33) return 2;
			return 1;
		}
	}
}
