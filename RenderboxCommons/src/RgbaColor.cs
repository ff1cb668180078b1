/*
 * A colour as four bytes, serialized as [r, g, b, a] and printed comma-joined.
 */
using MessagePack;

namespace RenderboxCommons.proto_objects;

[MessagePackObject]
public class RgbaColor
{
    [Key(0)] public byte r;
    [Key(1)] public byte g;
    [Key(2)] public byte b;
    [Key(3)] public byte a;

    public override string ToString() => $"{r},{g},{b},{a}";
}
