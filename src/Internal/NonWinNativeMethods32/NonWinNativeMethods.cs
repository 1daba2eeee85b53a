namespace com.fenrotia.lspmgmtclean.Internal.NonWinNativeMethods32
{
    /// <summary>
    /// Outside Windows both bitnesses load the same library, so the entry points are inherited.
    /// </summary>
    class NonWinNativeMethods : NonWinNativeMethods64.NonWinNativeMethods
    {
    }
}
