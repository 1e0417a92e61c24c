/// <summary>
/// What the parents' centre knows of the child: the age is the one the parents gave (BabyInfoController).
/// </summary>
public static class ParentCenterData
{
    public static int BabyAge
    {
        get { return BabyInfoController.BabyAge; }
    }
}
