/*
 * Carries six integer point values as a MessagePack record: four lettered fields plus trim and
 * total. An EventArgs wrapper passes a received packet on to event handlers.
 */
using MessagePack;

namespace RenderboxCommons.proto_packets;

[MessagePackObject]
public readonly struct ScoreUpdatePacket
{
    [Key(0)]
    public readonly int PointsA;
    [Key(1)]
    public readonly int PointsB;
    [Key(2)]
    public readonly int PointsC;
    [Key(3)] 
    public readonly int PointsD;
    [Key(4)] 
    public readonly int PointsTrim;
    [Key(5)] 
    public readonly int PointsTotal;

    /// <summary>
    /// The arguments map to the fields by position, so callers must pass trim before total.
    /// </summary>
    public ScoreUpdatePacket(int a, int b, int c, int d, int trim, int total)
    {
        PointsA = a;
        PointsB = b;
        PointsC = c;
        PointsD = d;
        PointsTrim = trim;
        PointsTotal = total;
    }
}

public class ScoreUpdateEventArgs : EventArgs
{
    public ScoreUpdatePacket packet { get; set; }
}
