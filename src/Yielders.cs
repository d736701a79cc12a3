using UnityEngine;

/// <summary>
/// Cached yield instructions, so coroutines do not allocate a new one each frame.
/// </summary>
public static class Yielders {

	public static readonly WaitForEndOfFrame EndOfFrame = new WaitForEndOfFrame();
}
