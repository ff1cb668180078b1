/*
 * A team's name and optional colours; ToFullString prints only the name when pallet is null.
 */
using MessagePack;

namespace RenderboxCommons.proto_objects;

[MessagePackObject]
public class TeamMeta
{
    [Key(0)] public string name;
    [Key(1)] public Pallet pallet;

    public string ToFullString() =>
        pallet == null ? name : $"{name} [card {pallet.cardColor}; content {pallet.cardContentColor}]";
}
