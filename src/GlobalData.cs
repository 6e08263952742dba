/// <summary>
/// Values shared by every scene: the store's donation price and whether the game started from the
/// loading screen.
/// </summary>
public class GlobalData {

	public static string StorePrice;
	public static bool StartedProperly;

	/// <summary>
	/// Returns value, or min or max where it lies outside them.
	/// </summary>
	public static int CheckMinMax(int value, int min, int max){
		if (value < min) return min;
		if (value > max) return max;
		return value;
	}
}
