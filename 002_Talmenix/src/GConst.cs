/// <summary>
/// Shared constant; FirstRun holds the key text first_run for callers.
/// </summary>
public static class GConst 
{
    public const string FirstRun = "first_run";
}
