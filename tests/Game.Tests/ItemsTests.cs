/*
 * Exercises pickups, pots, gear, potions, the shop, the forge and alchemy against a built test
 * scene, mostly by clicking buttons and touching colliders and then reading hero stats, statistics
 * and UI text. Ownership is seeded through PlayerPrefs before the hero is built, and several tests
 * call a save point's save, restart, rebuild the same objects and check that counts, open flags
 * and equipped slots come back. Engine.Run(2) after building is always run before the first click
 * or touch.
 */
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class ItemsTests : TestScene
    {

        /// <summary>
        /// Reads the item indicator's text through its linkToScripts component, whose enemyScript
        /// holds the Text; pickups are expected to write the name or gold amount there.
        /// </summary>
        static string Indicator(Hero h) { return h.stats.itemIndicator.GetComponent<linkToScripts>().enemyScript.GetComponent<Text>().text; }

        /// <summary>
        /// Seeds an owned item the way a save does, with the keys name+"Open" and name+"Number". It
        /// must run before the hero and the item are built for them to load it.
        /// </summary>
        static void Has(string name, int number) { PlayerPrefs.SetInt(name + "Open", 1); PlayerPrefs.SetInt(name + "Number", number); }

        /// The hero's potions as a save holds them, on the items page its button opens: two heal
        /// potions (30 health), a strength potion, an antidote and a teleport scroll.
        static itemScript[] Potions(Hero h, out Button openItems)
        {
            // Seeded before the items are built. The heal potion count of 2 lets one use leave one
            // behind, and the others start at 1 so one use empties them.
            Has("healPotion", 2); Has("strength", 1); Has("antidote", 1); Has("scroll", 1);
            itemScript heal = Scene.Item(h, "healPotion", itemScript.ItemType.healPotion);
            heal.healing = 30;
            itemScript[] p = { heal, Scene.Item(h, "strength", itemScript.ItemType.buffPotion),
                Scene.Item(h, "antidote", itemScript.ItemType.antipoison), Scene.Item(h, "scroll", itemScript.ItemType.teleport) };
            // The array order (heal, buff, antidote, scroll) is what callers rely on when they
            // unpack potions[0] to potions[3].
            Scene.ItemsPage(h, "items", out openItems, p);
            return p;
        }

        [Fact]
        public void GoldAndHeartPickedUp()
        {
            Hero h = Scene.BuildHero();
            GetGold gold = Scene.GoldPickup(25, new Vector2(2, 0));
            GetHeart heart = Scene.HeartPickup(new Vector2(3, 0));
            // Two frames let the pickups and hero finish their setup before any touch is sent.
            Engine.Run(2);
            // Below the full 100, so the heart is allowed to heal; compare
            // PickupRules_FullHealthLeavesHeart.
            h.stats.health = 50;

            Touch(h.body, gold);
            Touch(h.body, heart);
            Engine.Run(1);

            Assert.Equal(25, h.stats.gold);
            Assert.Equal(25, h.statistics.GoldEarned);
            Assert.Equal("25 Gold", Indicator(h));
            Assert.True(h.stats.itemIndicator.gameObject.activeSelf);
            // 50 + 12 = 62, and the floating "+12" text checked next must match that amount.
            Assert.Equal(62, h.stats.health, 3);
            Assert.Contains(Engine.Objects, g => g.GetComponent<Text>() != null && g.GetComponent<Text>().text == "+12");
            // Both pickups are expected to be destroyed after being taken, which Unity's null
            // check reports as null.
            Assert.True(gold == null && heart == null);
        }

        [Fact]
        public void GearAndItemPickedUpStayTakenAfterSave()
        {
            Hero h = Scene.BuildHero();
            Enquipment sword = Scene.Gear(h, "sword", 1, "MainWeapon", Enquipment.WeaponType.Stitching, damage: 5);
            itemScript potion = Scene.Item(h, "healPotion", itemScript.ItemType.healPotion);
            // The strings "7" and "8" identify the pickups, so the save point can record them as
            // taken.
            GetEnquip p1 = Scene.Pickup(sword, "7", new Vector2(2, 0));
            GetEnquip p2 = Scene.Pickup(potion, "8", new Vector2(3, 0));
            SavePoint sp = Scene.BuildSavePoint(h, 1, 3, Vector2.zero, sword, potion);
            // Linking the pickups to the save point's item slots is what lets save record them as
            // taken.
            sp.item_1 = p1.gameObject; sp.item_2 = p2.gameObject;
            Engine.Run(2);

            Touch(h.body, p1);
            Touch(h.body, p2);
            Engine.Run(1);

            Assert.True(sword.isOpen && sword.Icon.gameObject.activeSelf && !sword.LockIcon.gameObject.activeSelf);
            Assert.Equal(1, sword.number);
            Assert.Equal(1, potion.number);
            Assert.Equal(1, h.statistics.EquipmentsOpen);
            Assert.Equal(1, h.statistics.ItemsOpen);
            // Both pickups were touched in the same frame, and the indicator is expected to show
            // the potion's name, the second one taken.
            Assert.Equal("healPotion", Indicator(h));
            Assert.False(p1.gameObject.activeSelf || p2.gameObject.activeSelf);

            sp.save();
            // Only the sword and its pickup are rebuilt; its pickup staying inactive and the sword
            // staying owned prove that both states were restored from the save.
            Restart();
            h = Scene.BuildHero();
            sword = Scene.Gear(h, "sword", 1, "MainWeapon", Enquipment.WeaponType.Stitching, damage: 5);
            p1 = Scene.Pickup(sword, "7", new Vector2(2, 0));
            Engine.Run(2);
            Assert.False(p1.gameObject.activeSelf);
            Assert.True(sword.isOpen);
            Assert.Equal(1, sword.number);
            Assert.Equal(1, h.statistics.EquipmentsOpen);
        }

        [Fact]
        public void BrokenPotDropsLootThatCanBePickedUp()
        {
            Hero h = Scene.BuildHero();
            Enquipment shield = Scene.Gear(h, "shield", 4, "AdditionalWeapon", Enquipment.WeaponType.Shield, armor: 3);
            itemScript mana = Scene.Item(h, "manaPotion", itemScript.ItemType.manaPotion);
            itemScript ore = Scene.Item(h, "ore", itemScript.ItemType.Unused);
            decorDestr pot = Scene.Decor(h, new Vector2(1, 0), shield, mana, ore);
            Engine.Run(2);

            // A fixed seed makes the pot's random drop repeatable; with seed 8 the single drop is
            // expected to be the shield, not the mana potion or the ore.
            Random.InitState(8);
            Hit(h, pot.gameObject);

            Assert.True(pot == null);
            Assert.Equal(1, h.statistics.DecorationBroken);
            Assert.Contains(Engine.Objects, g => g.name.StartsWith("potDestrEffect"));
            GetEnquip drop = Engine.Objects.Select(g => g.GetComponent<GetEnquip>()).Single(d => d != null);
            // The drop is parented to the same holder the room uses for destroy effects.
            Assert.Same(h.rooms.GetComponent<ObjectDestroyed>().destrEffect.transform.parent, drop.transform.parent);
            Assert.Same(shield.gameObject, drop.itemScript);
            Assert.Equal(1, h.statistics.EquipmentsDropped);

            Touch(h.body, drop);
            Engine.Run(1);
            Assert.Equal(1, shield.number);
            Assert.False(drop.gameObject.activeSelf);
        }

        [Fact]
        public void GearEquippedAndUnequippedComesBackAtStart()
        {
            // Both pieces are owned before the hero is built, so their equip buttons are enabled.
            Has("sword", 1); Has("helm", 1);
            Hero h = Scene.BuildHero();
            Enquipment sword = Scene.Gear(h, "sword", 1, "MainWeapon", Enquipment.WeaponType.Chopping, damage: 8);
            Enquipment helm = Scene.Gear(h, "helm", 2, "Head", Enquipment.WeaponType.none, armor: 4, magicArmor: 3);
            Scene.ItemsPage(h, "gear", out Button openGear, sword, helm);
            SavePoint sp = Scene.BuildSavePoint(h, 1, 3, Vector2.zero, sword, helm);
            Engine.Run(2);

            Scene.Click(openGear);
            Assert.True(sword.EnquipButton.interactable);
            Assert.Equal("1", sword.TextOfNumber.text);
            Scene.Click(sword.EnquipButton);
            Scene.Click(helm.EnquipButton);

            Assert.Same(sword.gameObject, h.stats.MainWeapon);
            Assert.Same(helm.gameObject, h.stats.Head);
            Assert.Equal(PelrinixController.AttackType.Chopping, h.ctl.type);
            Assert.True(sword.Object_1.activeSelf && sword.UnEnquipButton.gameObject.activeSelf);
            // 10 base damage + 8 from the sword = 18. Armor 5 base + 4 from the helm = 9, and
            // magic resistance gains the helm's 3 for 8.
            Assert.Equal(18, h.stats.damage);
            Assert.Equal(9, h.stats.armor);
            Assert.Equal(8, h.stats.magicResistance);

            Scene.Click(sword.UnEnquipButton);
            Assert.Null(h.stats.MainWeapon);
            // With the main weapon slot empty, the attack type falls back to Punch and damage
            // returns to the 10 base.
            Assert.Equal(PelrinixController.AttackType.Punch, h.ctl.type);
            Assert.Equal(10, h.stats.damage);

            // The sword is equipped again before saving, so the restored state is the equipped
            // one.
            Scene.Click(sword.EnquipButton);
            sp.save();
            Restart();
            h = Scene.BuildHero();
            sword = Scene.Gear(h, "sword", 1, "MainWeapon", Enquipment.WeaponType.Chopping, damage: 8);
            helm = Scene.Gear(h, "helm", 2, "Head", Enquipment.WeaponType.none, armor: 4, magicArmor: 3);
            // After the restart neither button is clicked: the slots and the 18 damage and 9 armor
            // must come from the save alone.
            Engine.Run(2);
            Assert.Same(sword.gameObject, h.stats.MainWeapon);
            Assert.Same(helm.gameObject, h.stats.Head);
            Assert.Equal(18, h.stats.damage);
            Assert.Equal(9, h.stats.armor);
        }

        [Fact]
        public void PotionsChangeHeroAndTeleportAsksForItsScene()
        {
            Hero h = Scene.BuildHero();
            itemScript[] potions = Potions(h, out Button openItems);
            itemScript heal = potions[0], buff = potions[1], cure = potions[2], scroll = potions[3];
            // The buff adds 6 damage for a buffTime of 10, so 10 base becomes the 16 asserted
            // below.
            buff.buffDamage = 6; buff.buffTime = 10;
            scroll.sceneNumber = 4; scroll.pointNumber = 2;
            // The scroll needs a save point to show its confirm message. Clicking that message
            // later is what persists the potion counts checked after the restart.
            scroll.savePoint = Scene.BuildSavePoint(h, 1, 3, Vector2.zero, potions).gameObject;
            Engine.Run(2);

            Scene.Click(openItems);
            h.stats.health = 40;
            // 40 + 30 healing = 70, and the count drops from 2 to 1.
            Scene.Click(heal.UseButton);
            Assert.Equal(70, h.stats.health);
            Assert.Equal(1, heal.number);
            Assert.Equal("1", heal.TextOfNumber.text);

            Scene.Click(buff.UseButton);
            Assert.Equal(16, h.stats.damage);
            Assert.True(h.stats.buff && h.stats.buffStatus.activeSelf);
            Assert.Equal("Damage", h.stats.buffStatusText.text);
            Assert.Equal(0, buff.number);
            // Using the last buff potion leaves a count of 0, which disables its button.
            Assert.False(buff.UseButton.interactable);

            h.stats.poison = true;
            Scene.Click(cure.UseButton);
            Assert.False(h.stats.poison);
            // The antidote clears poison and is also expected to set Immun.
            Assert.True(h.stats.Immun);
            Assert.Equal(0, cure.number);

            Scene.Click(scroll.UseButton);
            // The scroll writes its pointNumber and sceneNumber to LoadPosition and LoadScene
            // before asking to load.
            Assert.Equal(2, PlayerPrefs.GetInt("LoadPosition"));
            Assert.Equal(4, PlayerPrefs.GetInt("LoadScene"));
            Assert.False(scroll.PelrinixMenu.activeSelf);
            Assert.True(h.ctl.teleportaion && scroll.telepObj.activeSelf);
            Scene.Click(scroll.savePoint.GetComponent<SavePoint>().SaveMessage.GetComponent<Button>());
            // The scene request is expected only after these 100 frames, not at once on the click.
            Engine.Run(100);
            Assert.Equal(4, SceneManager.requestedScene);

            Restart();
            h = Scene.BuildHero();
            heal = Scene.Item(h, "healPotion", itemScript.ItemType.healPotion);
            Engine.Run(2);
            Assert.True(heal.isOpen);
            // One heal potion was used before teleporting, so the saved count is 1, not the seeded
            // 2.
            Assert.Equal(1, heal.number);
        }

        [Fact]
        public void ShopBuysSellsAndUnequipsTheLastWornPiece()
        {
            // Gold is seeded in PlayerPrefs, and the hero loads it as 100.
            PlayerPrefs.SetInt("Gold", 100);
            Hero h = Scene.BuildHero();
            Enquipment sword = Scene.Gear(h, "sword", 1, "MainWeapon", Enquipment.WeaponType.Stitching, damage: 5);
            itemScript potion = Scene.Item(h, "healPotion", itemScript.ItemType.healPotion);
            ShopScript sSword = Scene.ShopEntry(h, sword, 60, out Button listSword);
            ShopScript sPotion = Scene.ShopEntry(h, potion, 30, out Button listPotion);
            Scene.ItemsPage(h, "shop", out Button openShop, sSword, sPotion);
            Engine.Run(2);

            Scene.Click(openShop);
            // Opening the shop fills each entry's owned count and price label before any entry is
            // listed.
            Assert.Equal("0", sPotion.number.text);
            Assert.Equal("Buy for $30", sPotion.buyText.text);
            Scene.Click(listSword);
            Assert.True(sSword.gameObject.activeSelf);
            Assert.Equal("(You have 100$)", sSword.currentGold.text);
            Assert.True(sSword.BuyButton.interactable);
            // Nothing owned yet, so selling is off. 100 gold covers the 60 price, so buying is on.
            Assert.False(sSword.SellButton.interactable);

            Scene.Click(sSword.BuyButton);
            // 100 - 60 = 40. Buying also opens the sword and counts it in EquipmentsOpen, as a
            // pickup would.
            Assert.Equal(40, h.stats.gold);
            Assert.Equal(1, sword.number);
            Assert.True(sword.isOpen);
            Assert.Equal(1, h.statistics.EquipmentsOpen);
            // Only one sword can be held, so buying is off again; 40 gold would still cover the
            // price.
            Assert.False(sSword.BuyButton.interactable);
            Assert.True(sSword.SellButton.interactable);

            Scene.Click(listPotion);
            // Listing another entry hides the one shown before; only one shop entry is active at a
            // time.
            Assert.False(sSword.gameObject.activeSelf);
            Assert.True(sPotion.gameObject.activeSelf);
            Scene.Click(sPotion.BuyButton);
            // 40 - 30 = 10.
            Assert.Equal(10, h.stats.gold);
            Assert.Equal(1, potion.number);

            // The sword is worn before it is sold, to check that selling the last piece unequips
            // it.
            Scene.Click(sword.EnquipButton);
            Scene.Click(listSword);
            Scene.Click(sSword.SellButton);
            // Selling returns 30, half the 60 price: 10 + 30 = 40, and GoldEarned counts those 30.
            Assert.Equal(40, h.stats.gold);
            Assert.Equal(0, sword.number);
            Assert.Equal(30, h.statistics.GoldEarned);
            Assert.Null(h.stats.MainWeapon);
            Assert.False(sword.Enquip);
            Assert.False(sSword.SellButton.interactable);
        }

        [Fact]
        public void ForgeAndAlchemyCreateFromMaterials()
        {
            // Three ore are owned, and no herbs.
            Has("ore", 3);
            Hero h = Scene.BuildHero();
            itemScript ore = Scene.Item(h, "ore", itemScript.ItemType.Unused);
            itemScript herb = Scene.Item(h, "herb", itemScript.ItemType.Unused);
            Enquipment axe = Scene.Gear(h, "axe", 3, "MainWeapon", Enquipment.WeaponType.Chopping, damage: 12);
            itemScript elixir = Scene.Item(h, "elixir", itemScript.ItemType.healPotion);
            // The axe needs 2 ore and gives 40 experience. The elixir needs 1 herb and 1 ore, so
            // with no herbs it cannot be made.
            ForgeItem fAxe = Scene.ForgeEntry(h, axe, 40, false, out Button listAxe, (ore, 2));
            ForgeItem fElixir = Scene.ForgeEntry(h, elixir, 10, true, out Button listElixir, (herb, 1), (ore, 1));
            Scene.ItemsPage(h, "forge", out Button openForge, fAxe);
            Scene.ItemsPage(h, "alch", out Button openAlch, fElixir);
            Engine.Run(2);

            Scene.Click(openForge);
            // Both pages are opened so each entry refreshes its create button against the owned
            // materials.
            Scene.Click(openAlch);
            Assert.True(fAxe.createButton.interactable);
            // Material labels show the name and owned count, "ore (3)".
            Assert.Equal("ore (3)", fAxe.material_1_text.text);
            Assert.False(fElixir.createButton.interactable);

            Scene.Click(listAxe);
            Assert.True(fAxe.gameObject.activeSelf);
            Scene.Click(fAxe.createButton);
            Assert.Equal(1, axe.number);
            Assert.True(axe.isOpen);
            Assert.Equal(1, ore.number);
            // 3 - 2 = 1 ore left, and the 40 experience is added to the hero.
            Assert.Equal(40, h.stats.Exp);
            Assert.Equal(1, h.statistics.MakingWeapons);
            Assert.Equal(1, h.statistics.EquipmentsOpen);
            Assert.False(fAxe.createButton.interactable);
            // With 1 ore left against the 2 needed, create turns off and the material label
            // switches to the not-enough colour.
            Assert.Equal(fAxe.notEnoughMaterialsColor, fAxe.material_1_text.color);
        }
        [Fact]
        public void PickupRules_FullHealthLeavesHeart()
        {
            Hero h = Scene.BuildHero();
            GetHeart heart = Scene.HeartPickup(new Vector2(3, 0));
            Engine.Run(2);

            Touch(h.body, heart);
            Engine.Run(1);
            Assert.True(heart != null && heart.gameObject.activeSelf);
            // The hero starts at full health (100); the heart stays in place and health does not
            // go above 100.
            Assert.Equal(100, h.stats.health);
        }

        [Fact]
        public void PotRules_ArrowBreaksItOnceAndItsGoldCanBePickedUp()
        {
            Hero h = Scene.BuildHero();
            decorDestr pot = Scene.Decor(h, new Vector2(1, 0), Scene.Item(h, "a"), Scene.Item(h, "b"), Scene.Item(h, "c"));
            // The arrow's owner is set to the hero, as the game expects for arrows the hero
            // shoots.
            Arrow arrow = Object.Instantiate(Scene.Missile("arrow", "Missle", Arrow.DamageType.col, 100, 0));
            arrow.Pelrinix = h.go;
            Engine.Run(2);

            // Seed 5 makes the pot drop gold here.
            Random.InitState(5);
            Touch(arrow, pot);
            // The arrow and the weapon both hit the pot in the same frame, but DecorationBroken
            // must count only one break.
            Touch(h.weaponCollider, pot);
            Engine.Run(1);

            Assert.True(pot == null && arrow == null);
            Assert.Equal(1, h.statistics.DecorationBroken);
            GetGold drop = Engine.Objects.Select(g => g.GetComponent<GetGold>()).Single(d => d != null);
            // The amount is random, so it is read from the drop before pickup and then compared
            // with the hero's gold.
            int amount = drop.getGold;
            Touch(h.body, drop);
            Engine.Run(1);
            Assert.Equal(amount, h.stats.gold);
            Assert.True(drop == null);
        }

        [Fact]
        public void GearRules_SlotHoldsOnePiece_LevelAndStockGateTheEquipButton()
        {
            // Boots are not seeded, so their button stays off for lack of stock.
            Has("dagger", 1); Has("spear", 1); Has("greatsword", 1);
            Hero h = Scene.BuildHero();
            Enquipment dagger = Scene.Gear(h, "dagger", 1, "MainWeapon", Enquipment.WeaponType.Stitching, damage: 3);
            Enquipment spear = Scene.Gear(h, "spear", 2, "MainWeapon", Enquipment.WeaponType.Stitching, damage: 7);
            Enquipment great = Scene.Gear(h, "greatsword", 3, "MainWeapon", Enquipment.WeaponType.Chopping, damage: 20);
            Enquipment boots = Scene.Gear(h, "boots", 4, "Torso", Enquipment.WeaponType.none, armor: 2);
            // A level requirement of 5 is set, above the hero's level, which turns the
            // greatsword's button off although it is owned.
            great.NeedLevel = 5;
            Scene.ItemsPage(h, "gear", out Button openGear, dagger, spear, great, boots);
            Engine.Run(2);

            Scene.Click(openGear);
            Assert.True(dagger.EnquipButton.interactable);
            Assert.False(great.EnquipButton.interactable);
            Assert.False(boots.EnquipButton.interactable);

            Scene.Click(dagger.EnquipButton);
            // Equipping the spear into the occupied MainWeapon slot replaces the dagger, which
            // goes back to showing its equip button.
            Scene.Click(spear.EnquipButton);
            Assert.Same(spear.gameObject, h.stats.MainWeapon);
            Assert.False(dagger.Enquip || dagger.Object_1.activeSelf);
            Assert.True(dagger.EnquipButton.gameObject.activeSelf);
            // 10 base + 7 from the spear = 17; the dagger's 3 is no longer counted.
            Assert.Equal(17, h.stats.damage);
            Assert.Equal(7, h.ctl.attackSpeed);
        }

        [Fact]
        public void ItemRules_NothingWastedAndBuffWearsOff()
        {
            Hero h = Scene.BuildHero();
            itemScript[] potions = Potions(h, out Button openItems);
            itemScript heal = potions[0], buff = potions[1], cure = potions[2], scroll = potions[3];
            // The buff adds 10 armor for a buffTime of 1, which the Engine.Run(60) below is
            // expected to outlast.
            buff.buffArmor = 10; buff.buffTime = 1;
            Engine.Run(2);

            Scene.Click(openItems);
            Scene.Click(heal.UseButton);
            Scene.Click(cure.UseButton);
            // At full health the heal is refused, and with no poison so is the antidote; neither
            // count drops.
            Assert.Equal(2, heal.number);
            Assert.Equal(1, cure.number);
            h.stats.health = 90;
            Scene.Click(heal.UseButton);
            // 90 + 30 is capped at 100, and one potion is used.
            Assert.Equal(100, h.stats.health);

            h.stats.bossBattle = true;
            // The page is opened again so the buttons refresh under the boss battle: healing stays
            // allowed, teleport is not.
            Scene.Click(openItems);
            Assert.True(heal.UseButton.interactable);
            Assert.False(scroll.UseButton.interactable);

            Scene.Click(buff.UseButton);
            // 5 base armor + 10 = 15, and 5 again once the buff ends.
            Assert.Equal(15, h.stats.armor);
            Engine.Run(60);
            Assert.False(h.stats.buff);
            Assert.Equal(5, h.stats.armor);
        }

        [Fact]
        public void ForgeRules_AnyShortMaterialKeepsCreateOff()
        {
            // One ore and three herbs; coal is never seeded.
            Has("ore", 1); Has("herb", 3);
            Hero h = Scene.BuildHero();
            itemScript ore = Scene.Item(h, "ore", itemScript.ItemType.Unused);
            itemScript herb = Scene.Item(h, "herb", itemScript.ItemType.Unused);
            itemScript coal = Scene.Item(h, "coal", itemScript.ItemType.Unused);
            itemScript elixir = Scene.Item(h, "elixir", itemScript.ItemType.healPotion);
            // Short in its first material (2 ore needed, 1 owned).
            ForgeItem shortFirst = Scene.ForgeEntry(h, elixir, 10, true, out Button l1, (ore, 2), (herb, 1));
            // Short only in its last material (coal), so every material is checked, not just the
            // first.
            ForgeItem shortLast = Scene.ForgeEntry(h, elixir, 10, true, out Button l2, (herb, 1), (ore, 1), (coal, 1));
            // Enough: 2 of 3 herbs and the single ore.
            ForgeItem enough = Scene.ForgeEntry(h, elixir, 10, true, out Button l3, (herb, 2), (ore, 1));
            Scene.ItemsPage(h, "alch", out Button openAlch, shortFirst, shortLast, enough);
            Engine.Run(2);

            Scene.Click(openAlch);
            Assert.False(shortFirst.createButton.interactable);
            Assert.False(shortLast.createButton.interactable);
            Assert.True(enough.createButton.interactable);

            Scene.Click(l3);
            Scene.Click(enough.createButton);
            Assert.Equal(1, elixir.number);
            Assert.Equal(1, herb.number);
            // 3 - 2 = 1 herb and 1 - 1 = 0 ore. The same entry then cannot create again.
            Assert.Equal(0, ore.number);
            Assert.Equal(1, h.statistics.MakingPotions);
            Assert.False(enough.createButton.interactable);
        }
    }
}
