namespace IceCream
{
    /// <summary>
    /// The ice-cream shop's steps for one customer, in order.
    /// </summary>
    public enum IceCreamSceneState
    {
        进门,
        做冰淇淋,
        eatting,
        离开,
    }
}
