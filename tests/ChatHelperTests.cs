/*
 * Checks the exact chat lines ChatHelper broadcasts by reading Chat.Log, which collects each
 * broadcast message in order. The helper's death flag, the language name, the token texts and the
 * log are all static, so the constructor resets them before every test and parallel runs are
 * turned off. Each test switches Language.currentLanguageName and ChatHelper.IsNewtDeath between
 * calls, then checks whole lines, prefixes or patterns for English and for "zh-CN".
 */
using RoR2;
using Xunit;

// ChatHelper, the language and the chat log are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BazaarIsMyHome.Tests
{
    public class ChatHelperTests
    {
        private static NetworkUser User = new NetworkUser { userName = "Player1" };

        private static CharacterBody Body = new CharacterBody { baseNameToken = "BODY_NAME" };

        /// <summary>
        /// xUnit builds a new instance for each test, so this reset runs before every one; dropping
        /// any step lets the previous test's language, flag or log leak into the next.
        /// </summary>
        public ChatHelperTests()
        {
            Chat.Log.Clear();
            Language.Strings.Clear();
            // Body resolves its display name through this token, which is why the thanks lines
            // show "[Commando]".
            Language.Strings["BODY_NAME"] = "Commando";
            Language.Strings["GIFT_NAME"] = "Cube";
            Language.currentLanguageName = "en";
            ChatHelper.IsNewtDeath = false;
        }

        [Fact]
        public void GreetingWhileAliveIsTheFixedLineOfTheLanguage()
        {
            ChatHelper.WelcomeWord();
            Language.currentLanguageName = "zh-CN";
            ChatHelper.WelcomeWord();

            Assert.Equal(new[]
            {
                "<style=cWorldEvent><size=24px>Newt: Welcome to my home stranger.</size></style>",
                "<style=cWorldEvent><size=24px>纽特：欢迎光临，好又多月店！</size></style>"
            }, Chat.Log);
        }

        [Fact]
        public void GreetingAfterDeathCarriesTheGhostTagOfTheLanguage()
        {
            ChatHelper.IsNewtDeath = true;
            ChatHelper.WelcomeWord();
            Language.currentLanguageName = "zh-CN";
            ChatHelper.WelcomeWord();
            // Clearing the flag brings back the plain greeting, so the ghost tag follows the
            // current flag value rather than a one-time switch.
            ChatHelper.IsNewtDeath = false;
            ChatHelper.WelcomeWord();

            Assert.StartsWith("<style=cWorldEvent>纽特(Ghost)：", Chat.Log[0]);
            Assert.StartsWith("<style=cWorldEvent>纽特(灵魂)：", Chat.Log[1]);
            Assert.Equal("<style=cWorldEvent><size=24px>纽特：欢迎光临，好又多月店！</size></style>", Chat.Log[2]);
        }

        [Fact]
        public void AboutOneHitInTenGetsAHitLineOfTheLanguage()
        {
            // With about one hit in ten answered, 500 hits make a log of 0 or 500 lines unlikely;
            // any count from 1 to 499 passes, so the count is checked loosely, not exactly.
            for (int hit = 0; hit < 500; hit++)
            {
                ChatHelper.HitWord();
            }

            Assert.InRange(Chat.Log.Count, 1, 499);
            // [ -~] is printable ASCII, so every English hit line must be all ASCII after the
            // prefix; the zh-CN check below requires the opposite.
            Assert.All(Chat.Log, line => Assert.Matches("^<style=cWorldEvent>纽特：[ -~]+</style>$", line));

            Chat.Log.Clear();
            Language.currentLanguageName = "zh-CN";
            // The loop stops at the first line, so Assert.Single sees exactly one, after at most
            // 500 tries.
            for (int hit = 0; hit < 500 && Chat.Log.Count == 0; hit++)
            {
                ChatHelper.HitWord();
            }

            Assert.Matches("^<style=cWorldEvent>纽特：[^ -~]+</style>$", Assert.Single(Chat.Log));
        }

        [Fact]
        public void ThanksNameThePlayerAndTheGift()
        {
            ChatHelper.ThanksTip(User, Body);
            ChatHelper.ThanksTip(User, Body, new EquipmentDef { nameToken = "GIFT_NAME" });
            ChatHelper.ThanksTip(User, Body, new PickupDef { nameToken = "GIFT_NAME" });
            ChatHelper.ThanksTip(User, Body, new ItemDef { nameToken = "GIFT_NAME" }, 3);

            Assert.Equal("<style=cWorldEvent>Newt: Thanks for your tip [Commando]Player1</style> .", Chat.Log[0]);
            Assert.Equal("<style=cWorldEvent>Newt: So much thanks [Commando]Player1! Here's something for you <style=cIsHealth>Cube</style></style>", Chat.Log[1]);
            Assert.Equal("<style=cWorldEvent>Newt: Thanks buddy! [Commando]Player1, you might want to use this <style=cIsHealth>Cube</style></style>", Chat.Log[2]);
            Assert.Equal("<style=cWorldEvent>Newt: Goddess bless you [Commando]Player1, something special for you <style=cIsHealth>Cube x 3</style></style>", Chat.Log[3]);
        }

        [Fact]
        public void DeathNoticeHasNoGhostTagAndLeavesTheStateAlone()
        {
            foreach (bool dead in new[] { false, true })
            {
                ChatHelper.IsNewtDeath = dead;
                ChatHelper.ShowShopKeeperDeath();
                // ShowShopKeeperDeath must leave the flag as it was, whether it was false or true.
                Assert.Equal(dead, ChatHelper.IsNewtDeath);
            }
            Language.currentLanguageName = "zh-CN";
            ChatHelper.ShowShopKeeperDeath();

            Assert.Equal(new[]
            {
                "Oh...Newt is <style=cDeath>dead.</style>",
                "Oh...Newt is <style=cDeath>dead.</style>",
                "纽特<style=cDeath>已死亡</style>"
            }, Chat.Log);
        }

        [Fact]
        public void ThanksCarryTheGhostTagOnceNewtIsDead()
        {
            ChatHelper.IsNewtDeath = true;
            ChatHelper.ThanksTip(User, Body);
            Language.currentLanguageName = "zh-CN";
            ChatHelper.ThanksTip(User, Body, new ItemDef { nameToken = "GIFT_NAME" }, 3);

            Assert.StartsWith("<style=cWorldEvent>Newt(Ghost): ", Chat.Log[0]);
            Assert.StartsWith("<style=cWorldEvent>纽特(灵魂)：", Chat.Log[1]);
        }

        [Fact]
        public void OnlyZhCnIsChineseReadOnEachCall()
        {
            // The constructor set "en", so this starts false.
            Assert.False(ChatHelper.GetIsCN());
            Language.currentLanguageName = "zh-CN";
            Assert.True(ChatHelper.GetIsCN());
            // Only the exact, case-sensitive "zh-CN" counts. Switching the name between calls
            // shows the value is read each time.
            foreach (string other in new[] { "zh-TW", "zh-cn", "zh" })
            {
                Language.currentLanguageName = other;
                Assert.False(ChatHelper.GetIsCN());
            }
        }

        [Fact]
        public void SendPostsTheTextAsGiven()
        {
            ChatHelper.Send("<style=cDeath>text</style>");

            Assert.Equal(new[] { "<style=cDeath>text</style>" }, Chat.Log);
        }
    }
}
