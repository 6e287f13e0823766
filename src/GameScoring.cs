/// <summary>
/// Point values shown in the reward labels for orbits, near misses and speed-limit orbits.
/// </summary>
public class GameScoring {
	public static int ORBIT = 2;
	public static int NEAR_MISS = 3;
	public static int MIN_SPEED_ORBIT = 5;
	public static int MAX_SPEED_ORBIT = 4;
}
