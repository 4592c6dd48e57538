// Stand-in for the tweening library: only what src/ calls.
using UnityEngine;

namespace DG.Tweening;

public record Tweener(Task completion)
{
    public Task AsyncWaitForCompletion() => completion;
}

public static class ShortcutExtensions
{
    public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
        new(Task.Delay(TimeSpan.FromSeconds(duration)).ContinueWith(_ => target.localPosition = endValue));
}
