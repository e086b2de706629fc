using NorberoEngine;

/// <summary>
/// The lucky wheel.
/// </summary>
public class GamblingManager : Singleton<GamblingManager> {

	/// <summary>
	/// Today's draw is free.
	/// </summary>
	public bool IsFreeLuckDraw;
}
