/*
 * Where a notification goes, sent as integers: 0 Overlay, 1 Monitor.
 */
namespace RenderboxCommons.proto_packets;

public enum Target
{
    Overlay,
    Monitor
}
