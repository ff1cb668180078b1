/*
 * Drives the monitor program through one message of each kind, waiting for the line it prints for
 * each, then checks that Enter closes the connection and ends the program.
 */
using Xunit;

namespace Tests;

public class MonitorTests
{
    [Fact]
    public void PrintsEveryKindOfPacketUntilEnter()
    {
        using var monitor = new ProgramRun("RenderBoxMonitor.dll");
        // A kind that the Communicator does not know is skipped, and receiving goes on.
        monitor.Send("[\"Unknown\", [1]]");
        // The array [2, 125] prints as (125, Working), since 2 is Mode.Working counted from 0.
        monitor.Send("[\"Timer\", [2, 125]]");
        monitor.WaitFor("Timer => (125, Working)");
        monitor.Send("[\"Reset\"]");
        monitor.WaitFor("Reset => ()");
        monitor.Send("[\"Notification\", [[0, 1], \"text\"]]");
        monitor.WaitFor("Notification => ([Overlay, Monitor], \"text\")");
        monitor.Send("[\"Notification\", [[], \"none\"]]");
        monitor.WaitFor("Notification => ([], \"none\")");
        // A null target list prints the same as the empty list above.
        monitor.Send("[\"Notification\", [null, \"nobody\"]]");
        monitor.WaitFor("Notification => ([], \"nobody\")");
        monitor.Send("[\"TeamsUpdate\", [[\"Red\", [[200, 0, 0, 255], [255, 255, 255, 255]]]]]");
        monitor.WaitFor("Teams => (Red [card 200,0,0,255; content 255,255,255,255], Red [card 200,0,0,255; content 255,255,255,255])");
        monitor.Send("[\"ScoreUpdate\", [1, 2, 3, 4, 5, 15]]");
        monitor.WaitFor("Score => (1, 2, 3, 4, 5, 15)");
        monitor.Enter();
    }
}
