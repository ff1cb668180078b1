// Stand-in for the Godot 4 engine, which these machines cannot run: only the members that the
// overlay's scripts call, doing their work plainly. The renderer is stood in for by one printed
// line for each change of a label's text, a control's position or a colour, naming the node.
using System.Collections.Concurrent;
using System.Reflection;

namespace Godot;

public class ExportAttribute : Attribute { }

public class GlobalClassAttribute : Attribute { }

public record StringName(string Name)
{
  public static implicit operator StringName(string name) => new(name);
}

public class GodotObject
{
  internal static readonly ConcurrentQueue<Action> Calls = new();

  // The scene tree runs the call on its next frame, finding the method by name.
  public void CallThreadSafe(StringName method, params object[] args)
  {
    Calls.Enqueue(() => GetType().GetMethod(method.Name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, args));
  }
}

public class Node : GodotObject
{
  private readonly List<Node> _children = new();
  private SceneTree _tree;

  public string Name;

  public Node()
  {
    Name = GetType().Name;
  }

  public SceneTree GetTree() => _tree;

  public virtual void _EnterTree() { }

  public virtual void _Ready() { }

  public virtual void _ExitTree() { }

  public void AddChild(Node child)
  {
    _children.Add(child);
    if (_tree != null) {
      child.Enter(_tree);
    }
  }

  // A child added inside _EnterTree has entered already and is passed over.
  internal void Enter(SceneTree tree)
  {
    _tree = tree;
    _EnterTree();
    foreach (var child in _children.Where(child => child._tree == null).ToList()) {
      child.Enter(tree);
    }
    _Ready();
  }

  internal void Exit()
  {
    _children.ForEach(child => child.Exit());
    _ExitTree();
    _tree = null;
  }

  internal void Render(string property, object value) => Console.WriteLine($"{Name}.{property} = {value}");
}

public class Control : Node
{
  public Vector2 Position { get; set { field = value; Render(nameof(Position), value); } }
}

public class ColorRect : Control
{
  public Color Color { get; set { field = value; Render(nameof(Color), value); } }
}

public class Label : Control
{
  public static class MethodName
  {
    public static readonly StringName SetText = "set_Text";
  }

  // The scene file would give each label its settings.
  public LabelSettings LabelSettings;

  public string Text { get; set { field = value; Render(nameof(Text), value); } }

  public Label()
  {
    LabelSettings = new LabelSettings { Owner = this };
  }
}

public class LabelSettings
{
  internal Label Owner;

  public int FontSize;
  public FontFile Font;

  public Color FontColor { get; set { field = value; Owner?.Render(nameof(FontColor), value); } }
}

public class FontFile { }

public class PackedScene
{
  // Stands in for the scene file: each [Export] field of a node type gets a new child node of that
  // type, named after the field.
  public T Instantiate<T>() where T : Node, new()
  {
    var node = new T();
    foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)) {
      if (field.IsDefined(typeof(ExportAttribute)) && field.FieldType.IsAssignableTo(typeof(Node))) {
        var child = (Node)Activator.CreateInstance(field.FieldType);
        child.Name = field.Name;
        field.SetValue(node, child);
        node.AddChild(child);
      }
    }
    return node;
  }
}

public static class GD
{
  // No file is read: the resource is created.
  public static T Load<T>(string path) where T : new() => new();
}

public readonly record struct Vector2(float X, float Y)
{
  public override string ToString() => $"({X}, {Y})";
}

public readonly record struct Color(float R, float G, float B, float A = 1)
{
  public Color(string code) : this(Convert.FromHexString(code)) { }

  private Color(byte[] rgb) : this(rgb[0] / 255f, rgb[1] / 255f, rgb[2] / 255f) { }

  public override string ToString() => $"({R}, {G}, {B}, {A})";
}
