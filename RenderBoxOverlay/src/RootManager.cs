/*
 * Creates the timer scene and a NetworkManager bound to this root, then on entering the tree
 * attaches the timer under the exported target node.
 */
using Godot;

namespace RenderBoxOverlay;

[GlobalClass]
public partial class RootManager : Control {
  [Export] private Node _targetNode;

  public NetworkManager NetworkManager;

  public TimerController Timer = GD.Load<PackedScene>("res://timer.tscn").Instantiate<TimerController>();
  
  public RootManager () {
    NetworkManager = new NetworkManager(this);
  } 
  
  public override void _EnterTree() {
    _targetNode.AddChild(Timer);
    AddChild(NetworkManager);
  }
}
