/// <summary>
/// Chooses between two hull implementations, FastHull being default 0.
/// </summary>
public enum HullType
{
    FastHull,
    LegacyHull
}
