// Plays the game and the caller for one visit to the shop keeper, then prints the chat.
// Argument: the game's language name (default "en"); "zh-CN" gives the Chinese lines.
using System;
using BazaarIsMyHome;
using RoR2;

Language.currentLanguageName = args.Length > 0 ? args[0] : "en";
Language.Strings["COMMANDO_BODY_NAME"] = "Commando";
Language.Strings["EQUIPMENT_BLACKHOLE_NAME"] = "Primordial Cube";
Language.Strings["ITEM_SYRINGE_NAME"] = "Soldier's Syringe";
Language.Strings["ITEM_HOOF_NAME"] = "Paul's Goat Hoof";
NetworkUser user = new NetworkUser { userName = "Player1" };
CharacterBody body = new CharacterBody { baseNameToken = "COMMANDO_BODY_NAME" };

ChatHelper.WelcomeWord();
for (int hit = 0; hit < 40; hit++)
{
    ChatHelper.HitWord();
}
ChatHelper.ThanksTip(user, body);
ChatHelper.ThanksTip(user, body, new EquipmentDef { nameToken = "EQUIPMENT_BLACKHOLE_NAME" });
ChatHelper.ThanksTip(user, body, new PickupDef { nameToken = "ITEM_SYRINGE_NAME" });
ChatHelper.ThanksTip(user, body, new ItemDef { nameToken = "ITEM_HOOF_NAME" }, 3);
ChatHelper.ShowShopKeeperDeath();
ChatHelper.IsNewtDeath = true;
ChatHelper.WelcomeWord();
ChatHelper.ThanksTip(user, body);

foreach (string line in Chat.Log)
{
    Console.WriteLine(line);
}
