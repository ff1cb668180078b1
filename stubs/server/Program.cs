// Stand-in for the RenderBox server, which is not part of this project: it listens on
// Communicator.Port, reads standard input a line at a time, each line one message written as JSON
// (["Timer", [2, 125]]), and sends it as MessagePack to every connected client until its input ends.
using System.Net;
using System.Net.Sockets;
using MessagePack;
using RenderboxCommons;

var clients = new List<NetworkStream>();
var listener = new TcpListener(IPAddress.Loopback, Communicator.Port);
listener.Start();
_ = Task.Run(async () =>
{
    while (true)
    {
        var client = await listener.AcceptTcpClientAsync();
        lock (clients) clients.Add(client.GetStream());
    }
});

while (Console.ReadLine() is { } line)
{
    var message = MessagePackSerializer.ConvertFromJson(line);
    lock (clients)
    {
        // A client whose write fails has gone and is dropped.
        clients.RemoveAll(client =>
        {
            try
            {
                client.Write(message);
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        });
    }
}
