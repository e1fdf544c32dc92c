/// <summary>
/// Pathfinder strategies, where Auto is 0, Instant 1 and AStar 2.
/// </summary>
public enum PathfinderStrategy {
	Auto = 0,
	Instant,
	AStar
}
