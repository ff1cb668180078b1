/*
 * Pairs a timer mode with a remaining count as a MessagePack record, which reaches event handlers
 * through an EventArgs wrapper.
 */
using MessagePack;

namespace RenderboxCommons.proto_packets;

[MessagePackObject]
public readonly struct TimerPacket
{
    [Key(0)] public readonly Mode Mode;
    [Key(1)] public readonly int Remaining;

    public TimerPacket(Mode mode, int remaining)
    {
        Mode = mode;
        Remaining = remaining;
    }
}

public class TimerEventArgs : EventArgs
{
    public TimerPacket Packet { get; set; }
}
