// Stand-in for the product's parent centre, which sits outside these files: its parents' gate is a person's answer,
// and no parent answers on this machine, so every Open is refused and the panel never shows.
using System;

public class ParentsSystem
{
    static ParentsSystem _instance;

    public static ParentsSystem Instance
    {
        get
        {
            if (_instance == null) _instance = new ParentsSystem();
            return _instance;
        }
    }

    public bool mIsVisiable;

    public void Open(string page, Action<bool> result)
    {
        result(false);
    }
}
