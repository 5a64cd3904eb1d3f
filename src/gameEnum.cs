// The PlayerPrefs keys of the saved progress.
public class gameEnum
{
	/// <summary>
	/// Each key's value is the same text as its field's name, so a saved key can be read straight
	/// from its name.
	/// </summary>
	public static string TotalCoins = "TotalCoins";
	/// <summary>
	/// Sixteen car keys, car0 to car15, numbered from zero.
	/// </summary>
	public static string car0 = "car0", car1 = "car1", car2 = "car2", car3 = "car3", car4 = "car4", car5 = "car5", car6 = "car6", car7 = "car7",
		car8 = "car8", car9 = "car9", car10 = "car10", car11 = "car11", car12 = "car12", car13 = "car13", car14 = "car14", car15 = "car15";
	/// <summary>
	/// Nine paint keys, Paint0 to Paint8; the Rim and Tatoo rows below also have nine keys each.
	/// </summary>
	public static string Paint0 = "Paint0", Paint1 = "Paint1", Paint2 = "Paint2", Paint3 = "Paint3", Paint4 = "Paint4", Paint5 = "Paint5", Paint6 = "Paint6", Paint7 = "Paint7", Paint8 = "Paint8";
	public static string Rim0 = "Rim0", Rim1 = "Rim1", Rim2 = "Rim2", Rim3 = "Rim3", Rim4 = "Rim4", Rim5 = "Rim5", Rim6 = "Rim6", Rim7 = "Rim7", Rim8 = "Rim8";
	public static string Tatoo0 = "Tatoo0", Tatoo1 = "Tatoo1", Tatoo2 = "Tatoo2", Tatoo3 = "Tatoo3", Tatoo4 = "Tatoo4", Tatoo5 = "Tatoo5", Tatoo6 = "Tatoo6", Tatoo7 = "Tatoo7", Tatoo8 = "Tatoo8";
	/// <summary>
	/// Eight purchase keys, in the same order as the eight product ids in IntegerInApps.allSkus,
	/// with NoAds first.
	/// </summary>
	public static string NoAds = "NoAds", miniPack = "miniPack", boosterPack = "boosterPack", proPack = "proPack", superPack = "superPack", megaPack = "megaPack", ultraPack = "ultraPack", hugePack = "hugePack";
}
