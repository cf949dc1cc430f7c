// Stand-in for Play Games real-time multiplayer: no other players can join here; the host
// delivers a message, which is raised to the game as from that sender.
using System;

namespace PlayGames
{
    public static class RealTimeMultiplayer
    {
        public static event Action<string, byte[]> MessageReceivedEvent;

        internal static void Reset() { MessageReceivedEvent = null; }

        /// <summary>The host's part: a message arrives from another participant.</summary>
        public static void Deliver(string senderId, byte[] message)
        {
            if (MessageReceivedEvent != null) MessageReceivedEvent(senderId, message);
        }
    }
}
