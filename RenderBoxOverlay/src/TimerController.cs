/*
 * Shows a countdown and a score. Text setters marshal their updates with CallThreadSafe, while
 * show and hide slide the whole control and then the score box with bounce tweens, guarded by
 * _shown.
 */
using Godot;
using System;

namespace RenderBoxOverlay;

[GlobalClass]
public partial class TimerController : Control
{
  [Export] private Label _timer;
  [Export] private Label _score;

  [Export] private ColorRect _timerBox;
  [Export] private ColorRect _scoreBox;

  private bool _shown;
  
  static readonly LabelSettings DefaultLabelSettings = new LabelSettings()
  {
    FontSize = 100,
    Font = GD.Load<FontFile>("res://fonts/regular.ttf")
  };

  public void SetColorSafe(Color? fgC, Color? bgC)
  {
    // Missing colors default to white text on a black box.
    CallThreadSafe(MethodName.SetColor, fgC ?? new Color("ffffff"), bgC ?? new Color("000000"));
  }

  public void SetColor(Color fg, Color bg)
  {
    _scoreBox.Color = bg;
    _score.LabelSettings.FontColor = fg;
  }

  public void SetCurrentTime(int i)
  {
    // Only the minutes and seconds parts are printed, so 125 gives 02:05 and 3725, which is over
    // an hour, also gives 02:05.
    var time = TimeSpan.FromSeconds(i);
    _timer.CallThreadSafe(Label.MethodName.SetText, $"{time.Minutes:00}:{time.Seconds:00}");
  }

  public void SetCurrentScore(int score)
  {
    // d2 pads to at least two digits: 7 becomes 07, and 123 stays 123.
    _score.CallThreadSafe(Label.MethodName.SetText, $"{score:d2}");
  }

  public void ShowTimerSafe()
  {
    CallThreadSafe(MethodName.ShowTimer);
  }

  public void HideTimerSafe()
  {
    CallThreadSafe(MethodName.HideTimer);
  }

  private void ShowTimer()
  {
    if (_shown) {
      return;
    }
    // Set at once, whereas HideTimer clears it only when its tween ends, so a show requested
    // during a hide is ignored.
    _shown = true;     

    var tween = GetTree().CreateTween().SetParallel(true).SetTrans(Tween.TransitionType.Bounce);
    tween.TweenProperty(this, "position", new Vector2(20, 20), 1.0f);
    tween.TweenInterval(0.809016994374947).Finished += () =>
    {
      GetTree().CreateTween().SetParallel().SetTrans(Tween.TransitionType.Bounce)
        .TweenProperty(_scoreBox, "position", new Vector2(154, 0), 1.0f);
    };
  }

  private void HideTimer()
  {
    if (!_shown) {
      return;
    }
    
    var tween = GetTree().CreateTween().SetTrans(Tween.TransitionType.Bounce);
    tween.Parallel().TweenProperty(_scoreBox, "position", new Vector2(86, 0), 1.0f);
    tween.Parallel().TweenInterval(0.809016994374947);
    tween.TweenProperty(this, "position", new Vector2(-200, 20), 1.0f);
    tween.Finished += () => _shown = false;
  }

  public override void _EnterTree()
  {
    // Starts off-screen at the same spot HideTimer returns to.
    Position = new Vector2(-200, 20);
  }
}
