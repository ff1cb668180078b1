/*
 * Serializes a single ready flag, set through the primary constructor.
 */
using MessagePack;

namespace RenderboxCommons.proto_packets;

[MessagePackObject]
public readonly struct ReadinessPacket(bool isReady)
{
    [Key(0)] public readonly bool IsReady = isReady;
}
