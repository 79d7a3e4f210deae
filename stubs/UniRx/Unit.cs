// Stand-in for UniRx.Unit: the value of an event that carries none.
namespace UniRx;

public struct Unit
{
    public static readonly Unit Default = new Unit();
}
