/// <summary>
/// The level pieces of the run: the current one is the piece holding the road the player follows.
/// </summary>
public class LevelManager {
	private RoadFollower roadFollower;

	public LevelManager (RoadFollower roadFollower) {
		this.roadFollower = roadFollower;
	}

	public string GetCurrentLevel () {
		Path path = roadFollower.pathScript;
		return path == null || path.transform.parent == null ? "" : path.transform.parent.name;
	}
}
