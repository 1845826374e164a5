// Stand-in for the game's assembly (namespaces RoR2 and UnityEngine), which can't be had here.
// It is not the game: it holds only the members that src/ChatHelper.cs calls. The caller gives
// the texts of the language tokens, and every broadcast chat message lands in Chat.Log.
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour
    {
    }
}

namespace RoR2
{
    public static class Language
    {
        public static string currentLanguageName { get; set; } = "en";

        /// <summary>
        /// The text of each token in the current language, as the caller gives it.
        /// </summary>
        public static Dictionary<string, string> Strings = new Dictionary<string, string>();

        /// <summary>
        /// An unknown token comes back as it is, as in the game.
        /// </summary>
        public static string GetString(string token)
        {
            return Strings.TryGetValue(token, out string text) ? text : token;
        }
    }

    public class NetworkUser : UnityEngine.MonoBehaviour
    {
        public string userName;
    }

    public class CharacterBody : UnityEngine.MonoBehaviour
    {
        public string baseNameToken;

        public string GetDisplayName()
        {
            return Language.GetString(baseNameToken);
        }
    }

    public class EquipmentDef
    {
        public string nameToken;
    }

    public class PickupDef
    {
        public string nameToken;
    }

    public class ItemDef
    {
        public string nameToken;
    }

    public static class Chat
    {
        /// <summary>
        /// Every message sent to all players, in order.
        /// </summary>
        public static List<string> Log = new List<string>();

        public class SimpleChatMessage
        {
            public string baseToken;
        }

        public static void SendBroadcastChat(SimpleChatMessage message)
        {
            Log.Add(Language.GetString(message.baseToken));
        }
    }
}
