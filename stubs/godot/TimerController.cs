// Stands in for the method names that Godot's source generator gives TimerController.
using Godot;

namespace RenderBoxOverlay;

public partial class TimerController
{
  public class MethodName
  {
    public static readonly StringName SetColor = "SetColor";
    public static readonly StringName ShowTimer = "ShowTimer";
    public static readonly StringName HideTimer = "HideTimer";
  }
}
