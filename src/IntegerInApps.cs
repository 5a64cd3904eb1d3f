using System;

// The store's in-app products, in the order of the store's buy buttons.
public class IntegerInApps
{
	public static IntegerInApps Instance = new IntegerInApps();
	public string[] allSkus = Array.ConvertAll(new[] {"noads", "minipack", "boosterpack", "propack", "superpack", "megapack", "ultrapack", "hugepack"},
		pack => "com.norvatec.citycarracing3d." + pack);
}
