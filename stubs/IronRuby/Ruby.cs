// SKELETON stand-in for the Ruby engine; the reports issue fills it.
namespace IronRuby
{
    public static class Ruby
    {
        public static Microsoft.Scripting.Hosting.ScriptEngine CreateEngine() { return null; }
    }
}
