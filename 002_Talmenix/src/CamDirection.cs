/// <summary>
/// Assembly-internal camera direction: left, right, or staying in place.
/// </summary>
internal enum CamDirection
{
    Left,
    Right,
    Stay
}
