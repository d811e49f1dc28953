// SKELETON: compiles only; the spectrum issue fills it.
namespace Cache
{
    public class FftCache
    {
        public static void CheckCacheFolder() { }
    }
}
