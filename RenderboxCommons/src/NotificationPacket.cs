/*
 * Carries a notification text and its list of targets as a MessagePack record, with an EventArgs
 * class that passes a received packet on to event handlers.
 */
using MessagePack;

namespace RenderboxCommons.proto_packets
{
    [MessagePackObject]
    public readonly struct NotificationPacket
    {
        /// <summary>
        /// Integer keys fix each field's slot in the serialized array, so renumbering them breaks
        /// data written earlier.
        /// </summary>
        [Key(0)] public readonly List<Target> Targets;
        [Key(1)] public readonly String Text;
        
        public NotificationPacket(List<Target> targets, String text)
        {
            Targets = targets;
            Text = text;
        }
    }

    public class NotificationEventArgs : EventArgs
    {
        public NotificationPacket Packet { get; set; }

        public NotificationEventArgs()
        {
            
        }
    }
}
