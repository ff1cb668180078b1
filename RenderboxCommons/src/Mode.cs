/*
 * States sent as integers in declaration order from 0, so 2 is Working.
 */
namespace RenderboxCommons.proto_packets;

public enum Mode
{
    Initializing,
    Idle,
    Working,
    Pass,
    Fail
}
