/*
 * Wraps one team metadata object in a MessagePack record and exposes it to event handlers through
 * EventArgs.
 */
using MessagePack;
using RenderboxCommons.proto_objects;
namespace RenderboxCommons.proto_packets;

[MessagePackObject]
public readonly struct TeamsUpdatePacket
{
    [Key(0)] public readonly TeamMeta Meta;
    
    public TeamsUpdatePacket(TeamMeta meta) => Meta = meta;
}

public class TeamsUpdateEventArgs : EventArgs
{
    public TeamsUpdatePacket packet { get; set; }
}
