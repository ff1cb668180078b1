/*
 * Prints one console line for each timer, reset, notification, teams and score event the shared
 * Communicator raises, then starts its receiving thread. Main then waits for a line of console
 * input before closing the communicator.
 */
using RenderboxCommons;
using RenderboxCommons.proto_packets;
using System.Text;

namespace RenderBoxMonitor;

public static class Program
{
	private static readonly Communicator Comm = new();

	public static void Main()
	{
		Comm.OnTimer += (_, e) =>
		{
			Console.WriteLine($"Timer => ({e.Packet.Remaining}, {e.Packet.Mode})");
		};
		Comm.OnReset += (_, _) =>
		{
			Console.WriteLine($"Reset => ()");
		};
		Comm.OnNotification += (_, e) =>
		{
			Console.WriteLine($"Notification => ({ListAsString(e.Packet.Targets)}, \"{e.Packet.Text}\")");
		};
		Comm.OnTeamsUpdate += (_, e) =>
		{
			Console.WriteLine($"Teams => ({e.packet.Meta?.ToFullString()}, {e.packet.Meta?.ToFullString()})");
		};
		Comm.OnScoreUpdate += (_, e) =>
		{
			Console.WriteLine($"Score => ({e.packet.PointsA}, {e.packet.PointsB}, {e.packet.PointsC}, {e.packet.PointsD}, {e.packet.PointsTrim}, {e.packet.PointsTotal})");
		};
		Comm.StartReceivingThread();
		Console.ReadLine();
		Comm.Close();
	}

	private static string ListAsString(List<Target> list)
	{
		var result = new StringBuilder("[");
		foreach (var target in list ?? [])
		{
			result.Append($"{target.ToString()}, ");
		}
		// With a null or empty list only "[" was appended, so Length is 1 and "[]" is returned.
		if (result.Length < 2)
		{
			return "[]";
		}
		// Strips the trailing ", " after the last target, so "[a, b, " becomes "[a, b]".
		return result.ToString()[..^2] + "]";
	}
}
