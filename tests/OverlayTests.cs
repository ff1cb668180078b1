/*
 * Runs the overlay and follows the positions, texts and colours it prints as timer, score and team
 * packets arrive.
 */
using Xunit;

namespace Tests;

public class OverlayTests
{
    [Fact]
    public void TimerAndScorePanelFollowThePackets()
    {
        using var overlay = new ProgramRun("RenderBoxOverlay.dll");
        overlay.WaitFor("TimerController.Position = (-200, 20)");
        overlay.Send("[\"Timer\", [2, 3725]]");
        overlay.WaitFor("_timer.Text = 02:05");
        // With mode 2, Working, the timer moves from x -200 to 20.
        overlay.WaitFor("TimerController.Position = (20, 20)");
        overlay.WaitFor("_scoreBox.Position = (154, 0)");
        overlay.Send("[\"ScoreUpdate\", [1, 2, 3, 1, 0, 7]]");
        overlay.WaitFor("_score.Text = 07");
        overlay.Send("[\"TeamsUpdate\", [[\"Red\", [[255, 0, 51, 255], [0, 102, 255, 255]]]]]");
        // Bytes become fractions of 255: 255 gives 1 and 51 gives 0.2.
        overlay.WaitFor("_scoreBox.Color = (1, 0, 0.2, 1)");
        overlay.WaitFor("_score.FontColor = (0, 0.4, 1, 1)");
        // A null pallet turns the box black and the score white.
        overlay.Send("[\"TeamsUpdate\", [[\"Blue\", null]]]");
        overlay.WaitFor("_scoreBox.Color = (0, 0, 0, 1)");
        overlay.WaitFor("_score.FontColor = (1, 1, 1, 1)");
        // Mode 3, Pass, moves the timer back to -200 and the score box from 154 to 86.
        overlay.Send("[\"Timer\", [3, 0]]");
        overlay.WaitFor("_scoreBox.Position = (86, 0)");
        overlay.WaitFor("TimerController.Position = (-200, 20)");
        overlay.Enter();
    }
}
