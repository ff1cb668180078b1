/*
 * A team's two card colours, serialized as a two-element array.
 */
using MessagePack;

namespace RenderboxCommons.proto_objects;

[MessagePackObject]
public class Pallet
{
    [Key(0)] public RgbaColor cardColor;
    [Key(1)] public RgbaColor cardContentColor;
}
