/*
 * Checks that packets serialize as integer-keyed arrays and that a TeamsUpdatePacket keeps its
 * contents through a round trip.
 */
using MessagePack;
using RenderboxCommons.proto_objects;
using RenderboxCommons.proto_packets;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests;

public class PacketTests
{
    [Fact]
    public void PacketsKeepTheirIntegerKeyedForm()
    {
        Assert.Equal("[true]", MessagePackSerializer.SerializeToJson(new ReadinessPacket(true)));

        var color = new RgbaColor { r = 200, a = 255 };
        var teams = new TeamsUpdatePacket(new TeamMeta { name = "Red", pallet = new Pallet { cardColor = color, cardContentColor = color } });
        var bytes = MessagePackSerializer.Serialize(teams);
        // Unset g and b stay 0, so each colour serializes as [200,0,0,255].
        Assert.Equal("[[\"Red\",[[200,0,0,255],[200,0,0,255]]]]", MessagePackSerializer.ConvertToJson(bytes));
        Assert.Equal(teams.Meta.ToFullString(), MessagePackSerializer.Deserialize<TeamsUpdatePacket>(bytes).Meta.ToFullString());
    }
}
