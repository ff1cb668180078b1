using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using MessagePack;
using RenderboxCommons;
using Xunit;

namespace Tests;

/// <summary>
/// Runs a built program of this project as its own process, with standard input and output piped,
/// against a listener that plays the server on Communicator.Port.
/// </summary>
public sealed class ProgramRun : IDisposable
{
    private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(20);

    private readonly TcpListener _listener = new(IPAddress.Loopback, Communicator.Port);
    private readonly Process _process;
    private readonly Socket _client;

    public ProgramRun(string dll)
    {
        _listener.Start();
        _process = Process.Start(new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, dll))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true
        });
        _client = _listener.AcceptSocketAsync().WaitAsync(Timeout).GetAwaiter().GetResult();
    }

    public void Send(string json)
    {
        _client.Send(MessagePackSerializer.ConvertFromJson(json));
    }

    /// <summary>Reads printed lines until one equals the line given, and fails if none does.</summary>
    public void WaitFor(string line)
    {
        while (_process.StandardOutput.ReadLineAsync().WaitAsync(Timeout).GetAwaiter().GetResult() is { } next)
        {
            if (next == line)
            {
                return;
            }
        }
        Assert.Fail($"never printed {line}");
    }

    /// <summary>Types Enter and checks that the program closes its connection and ends.</summary>
    public void Enter()
    {
        _process.StandardInput.WriteLine();
        _client.ReceiveTimeout = (int)Timeout.TotalMilliseconds;
        Assert.Equal(0, _client.Receive(new byte[1]));
        Assert.True(_process.WaitForExit(Timeout));
        Assert.Equal(0, _process.ExitCode);
    }

    public void Dispose()
    {
        _process.Kill();
        _client.Close();
        _listener.Stop();
    }
}
