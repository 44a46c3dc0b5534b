// Stand-in for ProCamera2D's EaseType (the package is served by no registry): the values used.
namespace Com.LuisPedroFonseca.ProCamera2D
{
    public enum EaseType
    {
        EaseIn,
        EaseOut,
        Linear
    }
}
