/// <summary>
/// Holds one static flag, false until some code sets it, and nothing else.
/// </summary>
public class MarketPetController {
	public static bool PET_TYPE;
}
