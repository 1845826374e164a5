/*
 * Builds the shopkeeper's chat lines in Chinese or English and hands each finished string to Send
 * for broadcast. Each public entry point first calls GetIsCN to choose the language from the
 * game's current language name. GetGhostTag repeats that check and reads IsNewtDeath to decide the
 * suffix after the speaker name. IsNewtDeath is the shared state that switches the welcome text to
 * the hostile set. Hit lines and those death-time welcome lines are picked with the one shared
 * Random instance.
 */
using UnityEngine;
using RoR2;
using System;
using System.Collections.Generic;

namespace BazaarIsMyHome
{
    /// <summary>
    /// Posts the shopkeeper's chat lines to every player. Every line is built when it is sent, so
    /// it carries a ghost tag once IsNewtDeath is set.
    /// </summary>
    class ChatHelper
    {
        /// <summary>
        /// Shared by the welcome and hit picks, and created once with the default seed when the
        /// class is first used.
        /// </summary>
        private static System.Random Random = new System.Random();

        /// <summary>
        /// Multiplies the hit roll's range. With N lines the roll spans N times this value, and
        /// only the first N results send a line.
        /// </summary>
        private static int RandomCapacity = 10;

        public static List<string> HitLines = new List<string>();

        /// <summary>
        /// Setting this true makes WelcomeWord pick from the hostile arrays. It also makes
        /// GetGhostTag add the ghost suffix to every line built afterwards.
        /// </summary>
        public static bool IsNewtDeath { get; set; }

        public static int SpawnTime_Record { get; set; }

        public static CharacterBody ShopKeeper { get; set; }

        /// <summary>
        /// GetIsCN overwrites this on every call, so it only holds the result of the latest check.
        /// </summary>
        private static bool isCN = false;



        /// <summary>
        /// These strings are built each time the array is read, so GetGhostTag gives the tag
        /// that applies then.
        /// </summary>
        private static string[] WelcomeWords_CN => new string[]
        {
            "<style=cWorldEvent>纽特"+GetGhostTag()+"：走开，我有傻逼恐惧症！</style>",
            "<style=cWorldEvent>纽特" + GetGhostTag()+"：滚，傻！逼！</style>",
            "<style=cWorldEvent>纽特" + GetGhostTag()+"：废物，你不配来这里。</style>",
            "<style=cWorldEvent>纽特" + GetGhostTag()+"：想知道我怎么死的吗？就是你们干的。</style>"
        };

        /// <summary>
        /// Like the Chinese set, a new array is built on each read, with one GetGhostTag call per
        /// entry.
        /// </summary>
        private static string[] WelcomeWords_EN => new string[]
        {
            "<style=cWorldEvent>纽特" + GetGhostTag()+"：FALURE！</style>",
            "<style=cWorldEvent>纽特" + GetGhostTag()+"：GET! OUT! OF! HERE！</style>",
            "<style=cWorldEvent>纽特" + GetGhostTag()+"：How dare you come here?</style>",
            "<style=cWorldEvent>纽特" + GetGhostTag()+"：How dare you show up here?</style>"
        };

        private static string[] ThankTipWords_CN = { };

        private static string[] ThankTipWords_EN =
        {

        };

        /// <summary>
        /// Eleven entries. HitWord_CN sizes its roll from this length, so adding or removing lines
        /// keeps the same one-in-RandomCapacity rate.
        /// </summary>
        private static string[] HitWords_CN => new string[]
        {
            "<style=cWorldEvent>纽特"+GetGhostTag()+"：别打我。</style>",
            "<style=cWorldEvent>纽特"+GetGhostTag()+"：请不要打我。</style>",
            "<style=cWorldEvent>纽特"+GetGhostTag()+"：劝你不要太吊。</style>" ,
            "<style=cWorldEvent>纽特"+GetGhostTag()+"：你打到我了。</style>" ,
            "<style=cWorldEvent>纽特"+GetGhostTag()+"：注意你的手。</style>" ,
            "<style=cWorldEvent>纽特"+GetGhostTag()+"：我告诉你啊，你会后悔的。</style>",
            "<style=cWorldEvent>纽特"+GetGhostTag()+"：你会后悔的。</style>" ,
            "<style=cWorldEvent>纽特"+GetGhostTag()+"：嘿！</style>" ,
            "<style=cWorldEvent>纽特"+GetGhostTag()+"：你想干什么！</style>",
            "<style=cWorldEvent>纽特"+GetGhostTag()+"：我如果死了，你也不想着活！</style>",
            "<style=cWorldEvent>纽特"+GetGhostTag()+"：你会付出代价的！</style>"
        };

        /// <summary>
        /// Seven entries. HitWord_EN uses this length both for the roll range and for the send
        /// check.
        /// </summary>
        private static string[] HitWords_EN => new string[]
        {
            "<style=cWorldEvent>纽特"+GetGhostTag()+"：Hey!</style>" ,
            "<style=cWorldEvent>纽特"+GetGhostTag()+"：Watch out!</style>" ,
            "<style=cWorldEvent>纽特"+GetGhostTag()+"：I don't have any change for you.</style>" ,
            "<style=cWorldEvent>纽特"+GetGhostTag()+"：Enough.</style>" ,
            "<style=cWorldEvent>纽特"+GetGhostTag()+"：You will pay for what you did.</style>" ,
            "<style=cWorldEvent>纽特"+GetGhostTag()+"：??????</style>" ,
            "<style=cWorldEvent>纽特"+GetGhostTag()+"：Fine.</style>"
        };

        public static bool GetIsCN()
        {
            // Compared with the exact string "zh-CN"; any other value takes the English path.
            string systemLanguage = Language.currentLanguageName;
            isCN = false;
            if (systemLanguage == "zh-CN")
            {
                isCN = true;
            }

            return isCN;
        }

        /// <summary>
        /// Thanks a player for a tip that carries no specific reward. The display name goes in
        /// brackets, followed by the user name. GetGhostTag adds "(灵魂)" or "(Ghost)" after the
        /// speaker name once IsNewtDeath is true.
        /// </summary>
        public static void ThanksTip(NetworkUser networkUser, CharacterBody characterBody)
        {
            // Both inner branches send the same text, and the death state shows only through
            // GetGhostTag. Brackets hold the character's display name, followed by the player's
            // user name.
            if (GetIsCN())
            {
                if (IsNewtDeath)
                {
                    Send("<style=cWorldEvent>纽特" + GetGhostTag() + "：谢您嘞，好人一生大富大贵！[" + characterBody.GetDisplayName() + "]" + networkUser.userName + "</style>");
                }
                else
                {
                    Send("<style=cWorldEvent>纽特" + GetGhostTag() + "：谢您嘞，好人一生大富大贵！[" + characterBody.GetDisplayName() + "]" + networkUser.userName + "</style>");
                }
            }
            else
            {
                if (IsNewtDeath)
                {
                    Send("<style=cWorldEvent>Newt" + GetGhostTag() + ": Thanks for your tip [" + characterBody.GetDisplayName() + "]" + networkUser.userName + "</style> .");
                }
                else
                {
                    Send("<style=cWorldEvent>Newt" + GetGhostTag() + ": Thanks for your tip [" + characterBody.GetDisplayName() + "]" + networkUser.userName + "</style> .");
                }

            }
        }

        /// <summary>
        /// For a tip answered with equipment, the equipment's name token is resolved through
        /// Language.GetString. The name is shown in the cIsHealth style, nested inside the event
        /// style and closed by two end tags.
        /// </summary>
        public static void ThanksTip(NetworkUser networkUser, CharacterBody characterBody, EquipmentDef equipmentDef)
        {
            if (GetIsCN())
            {
                if (IsNewtDeath)
                {
                    Send("<style=cWorldEvent>纽特" + GetGhostTag() + "：谢您嘞老铁[" + characterBody.GetDisplayName() + "]" + networkUser.userName + "，送你<style=cIsHealth>" + Language.GetString(equipmentDef.nameToken) + "</style></style>");
                }
                else
                {
                    Send("<style=cWorldEvent>纽特" + GetGhostTag() + "：谢您嘞老铁[" + characterBody.GetDisplayName() + "]" + networkUser.userName + "，送你<style=cIsHealth>" + Language.GetString(equipmentDef.nameToken) + "</style></style>");
                }
            }
            else
            {
                if (IsNewtDeath)
                {
                    Send("<style=cWorldEvent>Newt" + GetGhostTag() + ": So much thanks [" + characterBody.GetDisplayName() + "]" + networkUser.userName + "! Here's something for you <style=cIsHealth>" + Language.GetString(equipmentDef.nameToken) + "</style></style>");
                }
                else
                {
                    Send("<style=cWorldEvent>Newt" + GetGhostTag() + ": So much thanks [" + characterBody.GetDisplayName() + "]" + networkUser.userName + "! Here's something for you <style=cIsHealth>" + Language.GetString(equipmentDef.nameToken) + "</style></style>");
                }
            }
        }

        /// <summary>
        /// Same pattern for a pickup, naming it through pickupDef.nameToken in the current
        /// language.
        /// </summary>
        public static void ThanksTip(NetworkUser networkUser, CharacterBody characterBody, PickupDef pickupDef)
        {
            if (GetIsCN())
            {
                if (IsNewtDeath)
                {
                    Send("<style=cWorldEvent>纽特" + GetGhostTag() + "：谢您嘞老铁[" + characterBody.GetDisplayName() + "]" + networkUser.userName + "，小小心意送你<style=cIsHealth>" + Language.GetString(pickupDef.nameToken) + "</style></style>");
                }
                else
                {
                    Send("<style=cWorldEvent>纽特" + GetGhostTag() + "：谢您嘞老铁[" + characterBody.GetDisplayName() + "]" + networkUser.userName + "，小小心意送你<style=cIsHealth>" + Language.GetString(pickupDef.nameToken) + "</style></style>");
                }
            }
            else
            {
                if (IsNewtDeath)
                {
                    Send("<style=cWorldEvent>Newt" + GetGhostTag() + ": Thanks buddy! [" + characterBody.GetDisplayName() + "]" + networkUser.userName + ", you might want to use this <style=cIsHealth>" + Language.GetString(pickupDef.nameToken) + "</style></style>");
                }
                else
                {
                    Send("<style=cWorldEvent>Newt" + GetGhostTag() + ": Thanks buddy! [" + characterBody.GetDisplayName() + "]" + networkUser.userName + ", you might want to use this <style=cIsHealth>" + Language.GetString(pickupDef.nameToken) + "</style></style>");
                }
            }
        }

        /// <summary>
        /// The format slots are {0} ghost tag, {1} display name, {2} user name, {3} localized item
        /// name and {4} count. For example, a count of 3 renders the item name followed by " x 3".
        /// </summary>
        public static void ThanksTip(NetworkUser networkUser, CharacterBody characterBody, ItemDef itemDef, int count)
        {
            if (GetIsCN())
            {
                if (IsNewtDeath)
                {
                    Send(string.Format("<style=cWorldEvent>纽特{0}：谢您嘞老铁[{1}]{2}，送你特别礼物<style=cIsHealth>{3} x {4}</style></style>", GetGhostTag(), characterBody.GetDisplayName(), networkUser.userName, Language.GetString(itemDef.nameToken), count));
                }
                else
                {
                    Send(string.Format("<style=cWorldEvent>纽特{0}：谢您嘞老铁[{1}]{2}，送你特别礼物<style=cIsHealth>{3} x {4}</style></style>", GetGhostTag(), characterBody.GetDisplayName(), networkUser.userName, Language.GetString(itemDef.nameToken), count));
                }
            }
            else
            {
                if (IsNewtDeath)
                {
                    Send(string.Format("<style=cWorldEvent>Newt{0}: Goddess bless you [{1}]{2}, something special for you <style=cIsHealth>{3} x {4}</style></style>", GetGhostTag(), characterBody.GetDisplayName(), networkUser.userName, Language.GetString(itemDef.nameToken), count));
                }
                else
                {
                    Send(string.Format("<style=cWorldEvent>Newt{0}: Goddess bless you [{1}]{2}, something special for you <style=cIsHealth>{3} x {4}</style></style>", GetGhostTag(), characterBody.GetDisplayName(), networkUser.userName, Language.GetString(itemDef.nameToken), count));
                }
            }
        }

        /// <summary>
        /// Unlike the other lines, this one has no speaker prefix and no ghost tag. Only the death
        /// word is wrapped in the cDeath style.
        /// </summary>
        public static void ShowShopKeeperDeath()
        {
            if (GetIsCN())
            {
                Send("纽特<style=cDeath>已死亡</style>");
            }
            else
            {
                Send("Oh...Newt is <style=cDeath>dead.</style>");
            }
        }


        /// <summary>
        /// While the shopkeeper is alive, a single fixed greeting is sent at 24px size. Once
        /// IsNewtDeath is set, a random line from the four-entry array for the language is sent
        /// instead.
        /// </summary>
        public static void WelcomeWord()
        {
            if (GetIsCN())
            {
                if (IsNewtDeath)
                {
                    WelcomWord_NewtDeath_CN();
                }
                else
                {
                    Send("<style=cWorldEvent><size=24px>纽特" + GetGhostTag() + "：欢迎光临，好又多月店！</size></style>");
                }
            }
            else
            {
                if (IsNewtDeath)
                {
                    WelcomWord_NewtDeath_EN();
                }
                else
                {
                    Send("<style=cWorldEvent><size=24px>Newt" + GetGhostTag() + ": Welcome to my home stranger.</size></style>");
                }
            }
        }

        private static void WelcomWord_NewtDeath_CN()
        {
            // Random.Next(4) returns 0 to 3, so every index is in range. Reading the property
            // again builds a new array of the same length, so the index still fits.
            int index = Random.Next(WelcomeWords_CN.Length);
            Send(WelcomeWords_CN[index]);
        }

        private static void WelcomWord_NewtDeath_EN()
        {
            // Same pick as the Chinese helper: Next(4) over the four English entries.
            int index = Random.Next(WelcomeWords_EN.Length);
            Send(WelcomeWords_EN[index]);
        }

        /// <summary>
        /// Called once per hit to be voiced. Most calls send nothing because of the roll in the
        /// language helpers.
        /// </summary>
        public static void HitWord()
        {
            if (GetIsCN())
            {
                HitWord_CN();
            }
            else
            {
                HitWord_EN();
            }
        }

        /// <summary>
        /// About one hit in RandomCapacity gets a line, drawn from the fixed Chinese array.
        /// </summary>
        private static void HitWord_CN()
        {
            // Each read of HitWords_CN builds a new eleven-entry array. The length taken here
            // matches the array indexed below.
            int max = HitWords_CN.Length;
            // Here the roll is Next(110), giving 0 to 109.
            int index = Random.Next(max * RandomCapacity);
            if (index < max)
            {
                Send(HitWords_CN[index]);
            }
        }

        private static void HitWord_EN()
        {
            int max = HitWords_EN.Length;
            // With seven English lines the roll is Next(70), giving 0 to 69. Only results 0 to 6
            // send, so 7 rolls in 70, or one hit in ten, speak. Each line is equally likely.
            int index = Random.Next(max * RandomCapacity);
            if (index < max)
            {
                Send(HitWords_EN[index]);
            }
        }

        /// <summary>
        /// Called once for every line built, including every entry of an array property each time
        /// it is read.
        /// </summary>
        private static string GetGhostTag()
        {
            // Language is checked again here, so the suffix matches the language chosen for the
            // line. While alive it returns the empty string, and concatenation adds nothing.
            if (GetIsCN())
                return IsNewtDeath ? "(灵魂)" : "";
            else
                return IsNewtDeath ? "(Ghost)" : "";
        }

        /// <summary>
        /// Public, so any caller can broadcast a finished line. The whole string, style tags
        /// included, is placed in baseToken with no parameters, and Chat.SendBroadcastChat sends
        /// it.
        /// </summary>
        public static void Send(string message)
        {
            // A new SimpleChatMessage is built per call, so no message object is shared between
            // sends.
            Chat.SendBroadcastChat(new Chat.SimpleChatMessage
            {
                baseToken = message
            });
        }
    }
}
