// Stand-in for the share button's plugin: nothing is posted; it prints what it would share.
public static class IntegerMoreGames
{
    public static void Share() => System.Console.WriteLine("share: City Car Racing 3D (com.norvatec.citycarracing3d)");
}
