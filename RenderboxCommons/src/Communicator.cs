/*
 * Opens a TCP connection to a local server when constructed and, once StartReceivingThread runs,
 * reads MessagePack messages on a background thread. Raise reads each message's leading kind,
 * deserializes the rest as that kind's packet and invokes the matching event, so handlers run on
 * the receiving thread. Close ends the connection and with it the read loop.
 */
using System.Buffers;
using System.Net.Sockets;
using MessagePack;
using RenderboxCommons.proto_packets;

namespace RenderboxCommons;

/// <summary>
/// Receives the server's messages, each an array of a kind string and its packet, and raises that
/// kind's event on the receiving thread.
/// </summary>
public class Communicator
{
    public const int Port = 5005;

    /// <summary>
    /// The connection is made in this initializer, so constructing a Communicator throws if nothing
    /// listens on Port.
    /// </summary>
    private readonly TcpClient _client = new("localhost", Port);

    public event EventHandler<TimerEventArgs> OnTimer;
    public event EventHandler OnReset;
    public event EventHandler<NotificationEventArgs> OnNotification;
    public event EventHandler<TeamsUpdateEventArgs> OnTeamsUpdate;
    public event EventHandler<ScoreUpdateEventArgs> OnScoreUpdate;

    public void StartReceivingThread()
    {
        // A background thread does not keep the process alive once the foreground threads end.
        new Thread(Receive) { IsBackground = true }.Start();
    }

    public void Close()
    {
        _client.Close();
    }

    private void Receive()
    {
        using var stream = new MessagePackStreamReader(_client.GetStream());
        try
        {
            // A null message is the end of the stream: the server closed the connection.
            while (stream.ReadAsync(CancellationToken.None).AsTask().GetAwaiter().GetResult() is { } message)
            {
                Raise(message);
            }
        }
        catch (Exception e) when (e is IOException or ObjectDisposedException)
        {
            // Close() closed the connection under the read.
        }
    }

    private void Raise(ReadOnlySequence<byte> message)
    {
        var reader = new MessagePackReader(message);
        // The element count is not checked, so a kind with no packet, such as Reset, can arrive as
        // a one-element array.
        reader.ReadArrayHeader();
        // A kind not listed matches no case and is dropped without reading further, and receiving
        // goes on.
        switch (reader.ReadString())
        {
            case "Timer":
                OnTimer?.Invoke(this, new TimerEventArgs { Packet = MessagePackSerializer.Deserialize<TimerPacket>(ref reader) });
                break;
            case "Reset":
                OnReset?.Invoke(this, EventArgs.Empty);
                break;
            case "Notification":
                OnNotification?.Invoke(this, new NotificationEventArgs { Packet = MessagePackSerializer.Deserialize<NotificationPacket>(ref reader) });
                break;
            case "TeamsUpdate":
                OnTeamsUpdate?.Invoke(this, new TeamsUpdateEventArgs { packet = MessagePackSerializer.Deserialize<TeamsUpdatePacket>(ref reader) });
                break;
            case "ScoreUpdate":
                OnScoreUpdate?.Invoke(this, new ScoreUpdateEventArgs { packet = MessagePackSerializer.Deserialize<ScoreUpdatePacket>(ref reader) });
                break;
        }
    }
}
