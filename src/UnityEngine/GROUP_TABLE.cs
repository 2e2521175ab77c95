namespace UnityEngine {
	/// <summary>
	/// Four entries, 0 to 3, naming win, loss, tie and points categories.
	/// </summary>
	public enum GROUP_TABLE {
		WIN,
		LOST,
		TIED,
		POINTS
	}
}
