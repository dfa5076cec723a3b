namespace AlvorioXSDCheck
{
    /// <summary>
    /// Start-up hook that the regional classes call from their constructors. The checker keeps no
    /// state to prepare, so it has nothing to do.
    /// </summary>
    public static class Lawe
    {
        public static void Static()
        {
        }
    }
}
