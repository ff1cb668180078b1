/*
 * Bridges Communicator events to the overlay's timer controller. _EnterTree subscribes handlers
 * for timer, team and score packets, and _Ready then starts the receiving thread, so the handlers
 * are attached before receiving begins; _ExitTree closes the communicator. Every handler writes
 * through the controller's thread-safe calls.
 */
using Godot;
using System;
using System.Threading;
using RenderboxCommons;
using RenderboxCommons.proto_packets;

namespace RenderBoxOverlay;
public partial class NetworkManager : Node
{
  private RootManager root;

  private readonly Communicator _comm;
  
  public NetworkManager(RootManager root)
  {
    this.root = root;

    _comm = new Communicator();
  }
  
  public override void _EnterTree()
  {
    _comm.OnTimer += (_, e) => {
      Console.WriteLine("TimerPacket => " + e.Packet.Remaining + ", " + e.Packet.Mode.ToString());
      root.Timer.SetCurrentTime(e.Packet.Remaining);
      // Mode chooses visibility: only Working shows the timer, and any value outside the five
      // listed cases throws.
      switch (e.Packet.Mode) {
        case Mode.Initializing: 
        case Mode.Idle:
        case Mode.Pass:
        case Mode.Fail:
          root.Timer.HideTimerSafe();
          break;
        case Mode.Working:
          root.Timer.ShowTimerSafe();
          break;
        default: throw new ArgumentOutOfRangeException();
      }
    };
    _comm.OnTeamsUpdate += (_, e) => {
      Console.WriteLine("TeamUpdate => (" + e.packet.Meta?.name + ")");
      // Palette channels run 0–255 and are divided by 255 for Godot's 0–1 Color, so 255 becomes
      // 1.0 and 51 becomes 0.2; a missing meta or palette passes null instead.
      root.Timer.SetColorSafe(
        e.packet.Meta?.pallet?.cardContentColor is {} cardContentColor 
          ? new Color((float)cardContentColor.r/255, (float)cardContentColor.g/255, (float)cardContentColor.b/255, (float)cardContentColor.a/255) 
          : null,
        e.packet.Meta?.pallet?.cardColor is {} cardColor
          ? new Color((float)cardColor.r/255, (float)cardColor.g/255, (float)cardColor.b/255, (float)cardColor.a/255)
          : null);
    };
    _comm.OnScoreUpdate += (_, e) => {
      Console.WriteLine("ScoreUpdate => " + e.packet.PointsTotal);
      root.Timer.SetCurrentScore(e.packet.PointsTotal);
    };
  }

  public override void _Ready() {
    _comm.StartReceivingThread();
  }

  public override void _ExitTree() {
    _comm.Close();
  }
}
