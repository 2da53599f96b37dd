// The items area's scene parts: pickups in the world, breakable decoration, the hero menu's gear
// and item entries (Enquipment, itemScript) with their buttons, the shop, forge and alchemy
// entries (ShopScript, ForgeItem, EnquipDescrip), the pages that refresh them (updEquipments) and
// the menu's spare entries. UI is blank placeholders wired as the scene wires it.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scene
    {
        /// The menu's unused entries: an inactive holder, so they never start on their own.
        static GameObject spares;
        static readonly Dictionary<string, Text> slotTexts = new Dictionary<string, Text>();

        /// The slot's name in the hero's gear page, one for each slot, shared by the gear of that slot.
        static Text SlotText(string slot)
        {
            if (!slotTexts.TryGetValue(slot, out Text t))
            {
                t = Blank(slot + "SlotName").GetComponent<Text>();
                t.gameObject.AddComponent<EnglishText>().englishText = "- - - - - - - - - - - - - -";
                slotTexts[slot] = t;
            }
            return t;
        }

        /// A gear entry of the hero's menu: locked until found; its Equip and Unequip buttons call
        /// enquip and UnEnquip; a weapon has its object in the hero's hand and its attack image.
        public static Enquipment Gear(Hero h, string name, int number, string slot, Enquipment.WeaponType type,
            float damage = 0, float armor = 0, float magicArmor = 0, Transform parent = null)
        {
            GameObject g = Blank(name, parent);
            var e = g.AddComponent<Enquipment>();
            e.Pelrinix = h.go;
            e.enquipName = name; e.enquipNubmer = number; e.slotName = slot; e.weaponType = type;
            e.damage = damage; e.armor = armor; e.magicArmor = magicArmor;
            e.NameInSlotENG = name; e.NameInSlotRU = name;
            EntryParts(e, Clicks(Blank(name + "Equip", g.transform), e.enquip));
            e.SlotName = SlotText(slot);
            e.UnEnquipButton = Clicks(Hidden(name + "Unequip", g.transform), e.UnEnquip);
            if (type != Enquipment.WeaponType.none)
            {
                e.Object_1 = new GameObject(name + "InHand");
                e.Object_1.transform.SetParent(h.go.transform, false);
                e.Object_1.SetActive(false);
                e.attackImage = Hidden(name + "AttackImage").GetComponent<Image>();
                e.punchImage = h.stats.AttackImage;
                e.ManaForMagicAttack = Hidden(name + "ManaForMagic");
                e.magic = Hidden(name + "Magic");
            }
            return e;
        }

        /// What gear and item entries have alike: the entry's button in the menu, closed until
        /// found, its icon and number, hidden till then, its lock, and its action button (Equip or
        /// Use), closed until the page is opened.
        static void EntryParts(Component entry, Button action)
        {
            GameObject g = entry.gameObject;
            Type t = entry.GetType();
            Button b = g.GetComponent<Button>();
            b.interactable = action.interactable = false;
            t.GetField("ButtonInEnquipment").SetValue(entry, b);
            t.GetField("Icon").SetValue(entry, Hidden(g.name + "Icon", g.transform).GetComponent<Image>());
            t.GetField("LockIcon").SetValue(entry, Blank(g.name + "Lock", g.transform).GetComponent<Image>());
            t.GetField("TextOfNumber").SetValue(entry, Hidden(g.name + "Number", g.transform).GetComponent<Text>());
            t.GetField(entry is Enquipment ? "EnquipButton" : "UseButton").SetValue(entry, action);
        }

        /// An item entry of the hero's menu; its Use button calls useItem. A teleport item saves
        /// at the point given and closes the hero's menu.
        public static itemScript Item(Hero h, string name, itemScript.ItemType type = itemScript.ItemType.Unused, Transform parent = null)
        {
            GameObject g = Blank(name, parent);
            var i = g.AddComponent<itemScript>();
            i.Pelrinix = h.go;
            i.itemName = name; i.itemType = type;
            EntryParts(i, Clicks(Blank(name + "Use", g.transform), i.useItem));
            i.buffTextStatus = h.stats.buffTextStatus;
            i.buffTextENG = i.buffTextRU = name;
            i.potionUse = new AudioClip { name = "potionUse" };
            i.PelrinixMenu = Blank("PelrinixMenu");
            i.telepObj = Hidden("telepObj", h.go.transform);
            i.loadScreen = h.ctl.loadscreen;
            return i;
        }

        /// A page of the hero's menu, size places long: the entries given first, then spare entries
        /// of the kind ("gear", "book", "familiar", "items", "shop", "forge" or "alch").
        static GameObject[] Shelf(Hero h, string kind, int size, params Component[] entries)
        {
            var all = new GameObject[size];
            for (int k = 0; k < size; k++)
                all[k] = k < entries.Length ? entries[k].gameObject : Spare(h, kind, k);
            return all;
        }

        static GameObject Spare(Hero h, string kind, int k)
        {
            if (kind == "gear" || kind == "book" || kind == "familiar")
            {
                GameObject g = Gear(h, "spare" + kind + k, 1000 + k, "Spare", Enquipment.WeaponType.none, parent: spares.transform).gameObject;
                if (kind == "book") g.AddComponent<book>();
                if (kind == "familiar") g.AddComponent<Familiar>();
                return g;
            }
            if (kind == "forge" || kind == "alch")
            {
                var f = new GameObject("spareForge" + k);
                f.transform.SetParent(spares.transform, false);
                f.AddComponent<ForgeItem>();
                return f;
            }
            itemScript spare = Item(h, "spareItem" + k, itemScript.ItemType.Unused, spares.transform);
            if (kind == "items") return spare.gameObject;
            GameObject shop = ShopEntry(h, spare, 1, out Button unused).gameObject;
            shop.transform.SetParent(spares.transform, false);
            return shop;
        }

        /// Gold lying in a room; with a plot name it is a story object: once taken it stays taken.
        public static GetGold GoldPickup(int amount, Vector2 position, string plotName = null)
        {
            var g = new GameObject("gold");
            g.transform.position = position;
            g.AddComponent<CircleCollider2D>();
            if (plotName != null) g.AddComponent<plotsObjects>().plotName = plotName;
            var gold = g.AddComponent<GetGold>();
            gold.getGold = amount; gold.sizeENG = gold.sizeRUS = 200;
            return gold;
        }

        /// A heart lying in a room.
        public static GetHeart HeartPickup(Vector2 position)
        {
            var g = new GameObject("heart");
            g.transform.position = position;
            g.AddComponent<CircleCollider2D>();
            return g.AddComponent<GetHeart>();
        }

        /// Gear or an item lying in a room, pointing at its menu entry.
        public static GetEnquip Pickup(Component entry, string itemID, Vector2 position)
        {
            var g = new GameObject("pickup" + itemID);
            g.transform.position = position;
            g.AddComponent<CircleCollider2D>();
            var p = g.AddComponent<GetEnquip>();
            p.itemScript = entry.gameObject; p.itemID = itemID; p.enquip = entry is Enquipment;
            p.nameENG = p.nameRUS = entry.name; p.sizeENG = p.sizeRUS = 300;
            return p;
        }

        /// A pot that breaks when hit: its effect, two gold prefabs and three loot prefabs, the
        /// loot pointing at the menu entries given.
        public static decorDestr Decor(Hero h, Vector2 position, Component loot1, Component loot2, Component loot3)
        {
            var g = new GameObject("pot");
            g.tag = "Decor";
            g.transform.position = position;
            g.AddComponent<BoxCollider2D>();
            var d = g.AddComponent<decorDestr>();
            d.Pelrinix = h.go;
            d.destrEffect = Prefab("potDestrEffect");
            d.destrSound = new AudioClip { name = "destrSound" };
            d.gold_1 = Engine.Prefab(GoldPickup(5, Vector2.zero).gameObject);
            d.gold_2 = Engine.Prefab(GoldPickup(15, Vector2.zero).gameObject);
            Component[] loot = { loot1, loot2, loot3 };
            var prefabs = new GameObject[3];
            for (int k = 0; k < 3; k++)
            {
                prefabs[k] = Engine.Prefab(Pickup(loot[k], "drop", Vector2.zero).gameObject);
                prefabs[k].GetComponent<GetEnquip>().itemScript = null;
                prefabs[k].GetComponent<GetEnquip>().enquip = loot[k] is Enquipment;
            }
            d.item_1 = prefabs[0]; d.item_1_Script = loot1.gameObject;
            d.item_2 = prefabs[1]; d.item_2_Script = loot2.gameObject;
            d.item_3 = prefabs[2]; d.item_3_Script = loot3.gameObject;
            return d;
        }

        /// A shop entry: its panel (ShopScript and EnquipDescrip) opens from the shop list's button
        /// and holds the Buy and Sell buttons.
        public static ShopScript ShopEntry(Hero h, Component entry, int price, out Button listButton)
        {
            GameObject panel = Hidden("shop_" + entry.name);
            var s = panel.AddComponent<ShopScript>();
            s.Equip = entry is Enquipment;
            s.price = price;
            s.ItemScript = entry.gameObject;
            s.currentGold = Hidden("currentGold", panel.transform).GetComponent<Text>();
            s.number = Blank("shopNumber", panel.transform).GetComponent<Text>();
            s.BuyButton = Clicks(Blank("Buy", panel.transform), s.buy);
            s.buyText = s.BuyButton.GetComponent<Text>();
            s.SellButton = Clicks(Blank("Sell", panel.transform), s.sell);
            s.sellText = s.SellButton.GetComponent<Text>();
            var d = panel.AddComponent<EnquipDescrip>();
            d.Pelrinix = h.go;
            listButton = Clicks(Blank("shopList_" + entry.name), d.shopItemDescrip);
            return s;
        }

        /// A forge or alchemy entry: its panel (ForgeItem and EnquipDescrip) opens from the list's
        /// button and holds the Create button; the materials are item entries.
        public static ForgeItem ForgeEntry(Hero h, Component entry, float exp, bool alchemy, out Button listButton, params (itemScript material, int need)[] materials)
        {
            GameObject panel = Hidden((alchemy ? "alch_" : "forge_") + entry.name);
            var f = panel.AddComponent<ForgeItem>();
            f.Equip = entry is Enquipment;
            f.ItemScript = entry.gameObject;
            f.expForCreate = exp;
            f.numberOfMaterials = materials.Length;
            f.enoughMaterialsColor = Color.white; f.notEnoughMaterialsColor = new Color(1, 0, 0, 1);
            for (int k = 0; k < materials.Length; k++)
            {
                Text t = Blank("material_" + (k + 1), panel.transform).GetComponent<Text>();
                t.gameObject.AddComponent<EnglishText>().englishText = materials[k].material.itemName;
                typeof(ForgeItem).GetField("material_" + (k + 1)).SetValue(f, materials[k].material.gameObject);
                typeof(ForgeItem).GetField("material_" + (k + 1) + "_needNumber").SetValue(f, materials[k].need);
                typeof(ForgeItem).GetField("material_" + (k + 1) + "_text").SetValue(f, t);
            }
            f.createButton = Clicks(Blank("Create", panel.transform), f.create);
            var d = panel.AddComponent<EnquipDescrip>();
            d.Pelrinix = h.go;
            listButton = Clicks(Blank("list_" + panel.name), alchemy ? (UnityAction)d.alchItemDescrip : d.forgeItemDescrip);
            return f;
        }

        /// A menu page whose opening button refreshes its entries through updEquipments; the
        /// page's other places hold spare entries. kind: "gear", "items", "shop", "forge", "alch".
        public static updEquipments ItemsPage(Hero h, string kind, out Button openButton, params Component[] entries)
        {
            int size = kind == "gear" ? 92 : kind == "items" ? 49 : kind == "shop" ? 120 : kind == "forge" ? 59 : 20;
            var g = new GameObject("page_" + kind);
            var u = g.AddComponent<updEquipments>();
            u.equip = kind == "gear";
            u.items = Shelf(h, kind, size, entries);
            openButton = Clicks(Blank("open_" + kind), kind == "gear" || kind == "items" ? new UnityAction[] { u.upd }
                : kind == "shop" ? new UnityAction[] { u.shop_1_upd, u.shop_3_upd }
                : kind == "forge" ? new UnityAction[] { u.forge_1_upd, u.forge_2_upd } : new UnityAction[] { u.alch_1_upd, u.alch_2_upd });
            return u;
        }
    }
}
