// Stand-in for the device plug-in that tells what device the game runs on: this machine is no iPad.
public static class SystemPlugin
{
    public static bool IsIPad()
    {
        return false;
    }
}
