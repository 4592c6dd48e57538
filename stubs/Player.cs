// Stand-in for the player: the example plays the peer; what the player sends goes to standard output.
using Newtonsoft.Json.Linq;

namespace RFUniverse;

public class SingletonMono<T> where T : new()
{
    public static T Instance { get; } = new();
}

public class PlayerMain
{
    readonly Dictionary<string, Action<object[]>> listeners = new();
    TaskCompletionSource<string> reply = new();

    public void AddListenerObject(string head, Action<object[]> action) => listeners[head] = action;

    // The task ends with the next head sent back.
    public Task<string> ReceiveObject(string head, params object[] data)
    {
        reply = new();
        listeners[head](data);
        return reply.Task;
    }

    public void SendObject(string head)
    {
        Console.WriteLine(head);
        reply.TrySetResult(head);
    }
}

public static class RFUniverseUtility
{
    public static T ConvertType<T>(object value) => JToken.FromObject(value).ToObject<T>();
}
