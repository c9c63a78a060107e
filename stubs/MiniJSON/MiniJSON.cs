// Stand-in for MiniJSON: the namespace only, so that `using MiniJSON;` compiles (nothing in it is called).
namespace MiniJSON
{
    public static class Json
    {
    }
}
