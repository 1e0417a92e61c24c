/// <summary>
/// Lists eight time levels, numbered 0 to 7 in declaration order.
/// </summary>
public enum RockTimeLevel
{
    Time_1, Time_2, Time_3, Time_4, Time_5, Time_6, Time_7, Time_8,
}
