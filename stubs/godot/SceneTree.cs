// Stand-in for Godot's scene tree, its tweens and the player that runs the project: it opens the
// main scene, runs frames about 60 a second until Enter or the end of input, then lets the scene
// leave the tree.
using System.Reflection;

namespace Godot;

public class SceneTree
{
  private List<Tween> _tweens = new();
  private volatile bool _quit;

  public readonly Node Root = new() { Name = "root" };

  public static void Main()
  {
    var tree = new SceneTree();
    tree.Root.Enter(tree);
    var scene = GD.Load<PackedScene>("res://main.tscn").Instantiate<RenderBoxOverlay.RootManager>();
    tree.Root.AddChild(scene);
    new Thread(() => { Console.ReadLine(); tree.Quit(); }) { IsBackground = true }.Start();
    while (!tree._quit) {
      tree.Frame();
      Thread.Sleep(16);
    }
    scene.Exit();
  }

  public Tween CreateTween()
  {
    var tween = new Tween();
    _tweens.Add(tween);
    return tween;
  }

  public void Quit() => _quit = true;

  // The tweens made before this frame play through, then the calls queued from other threads run.
  private void Frame()
  {
    var tweens = _tweens;
    _tweens = new();
    tweens.ForEach(tween => tween.Play());
    while (GodotObject.Calls.TryDequeue(out var call)) {
      call();
    }
  }
}

// No timing or curve is played out: each property takes its final value, then the Finished events
// fire in order.
public class Tween
{
  public enum TransitionType { Bounce }

  private readonly List<Tweener> _tweeners = new();

  public event Action Finished;

  public Tween SetParallel(bool parallel = true) => this;

  public Tween SetTrans(TransitionType trans) => this;

  public Tween Parallel() => this;

  public Tweener TweenProperty(GodotObject target, string property, object finalValue, double duration) =>
    Add(new Tweener(() => target.GetType().GetProperty(property, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(target, finalValue)));

  public Tweener TweenInterval(double time) => Add(new Tweener(() => { }));

  private Tweener Add(Tweener tweener)
  {
    _tweeners.Add(tweener);
    return tweener;
  }

  internal void Play()
  {
    _tweeners.ForEach(tweener => tweener.Apply());
    _tweeners.ForEach(tweener => tweener.Finish());
    Finished?.Invoke();
  }
}

public class Tweener(Action apply)
{
  internal readonly Action Apply = apply;

  public event Action Finished;

  internal void Finish() => Finished?.Invoke();
}
