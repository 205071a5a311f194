// The survival game's scenes "Main", "game" and "GameOver" and its prefabs, built with what the
// scripts look up and are handed, wired as the editor would.
using System.Collections.Generic;
using System.Linq;
using DigitalRuby.PyroParticles;
using UnityEngine;
using UnityEngine.UI;
using static Make;

static class Survival
{
    /// <summary>
    /// Three scenes are registered, plus three prefabs stored in Resources.prefabs. "laji1" is a
    /// 32-cell bin run by laji with counter "3"; "laji2" is a 12-cell bin run by laji2 with counter
    /// "1".
    /// </summary>
    public static void Register()
    {
        Engine.scenes["Main"] = Title;
        Engine.scenes["game"] = City;
        Engine.scenes["GameOver"] = Over;
        Resources.prefabs["laji1"] = Engine.Prefab("laji1", () => Bin(32, "3", true));
        Resources.prefabs["laji2"] = Engine.Prefab("laji2", () => Bin(12, "1", false));
        Resources.prefabs["moneyfly"] = Engine.Prefab("moneyfly", MoneyFly);
    }

    static void Title()
    {
        // Only main1 starts visible. main2, createfile, createname, continuefile and loading all
        // start inactive and are handed to Main.
        var canvas = Go("Canvas");
        var m = canvas.AddComponent<Main>();
        // Main receives the "mingan" TextAsset through Resources.Load.
        m.objectsInfoListText = Resources.Load<TextAsset>("mingan");
        m.main1 = Go("main1", canvas);
        Button(m.main1, "enter", m.enterplay);
        m.main2 = Go("main2", canvas, false);
        var slots = m.main2.AddComponent<main2>();
        // The three slots are built in order under main2 and given to the main2 component.
        slots.dataobj1 = Slot(m, 1);
        slots.dataobj2 = Slot(m, 2);
        slots.dataobj3 = Slot(m, 3);
        m.createfile = Go("createfile", canvas, false);
        Button(m.createfile, "default", m.createnewname);
        // The "name" button has no Main method behind it: the lambda itself hides createfile and
        // shows createname.
        Button(m.createfile, "name", () => { m.createfile.SetActive(false); m.createname.SetActive(true); });
        Button(m.createfile, "close", m.closecreatefile);
        m.createname = Go("createname", canvas, false);
        m.playname = Go("playname", m.createname).AddComponent<InputField>();
        // One Text serves both as the InputField's textComponent and as Main.nametext.
        m.nametext = m.playname.textComponent = Text(m.playname.gameObject, "nametext");
        // Each edit calls namechange; the new value passed by the event is dropped.
        m.playname.onValueChanged.AddListener(_ => m.namechange());
        Button(m.createname, "start", m.playgame);
        Button(m.createname, "close", m.closecreatename);
        // Both hint texts start hidden under createname.
        m.tishi = Text(m.createname, "tishi", "请输入名字", false).gameObject;
        m.mingan = Text(m.createname, "mingan", "名字含有敏感词", false).gameObject;
        m.continuefile = Go("continuefile", canvas, false);
        Text(m.continuefile, "title", "继续游戏");
        Button(m.continuefile, "delete", m.del);
        Button(m.continuefile, "close", m.closecontinuegame);
        Button(m.continuefile, "continue", m.continegame);
        Text(m.continuefile, "note", "删除后存档不可恢复");
        Button(m.continuefile, "revive", m.fuhuo);
        m.loading = Go("loading", canvas, false);
        // The Loading component's bar is a Scrollbar on "bar", whose size the show command prints.
        m.loading.AddComponent<Loading>().load = Go("bar", m.loading).AddComponent<Scrollbar>();
        Go("UIData").AddComponent<UIData>();
        var audio = Go("Audio").AddComponent<Audio>();
        audio.audiosource = audio.gameObject.AddComponent<AudioSource>();
        // Clips are named "0" to "36", so PlayAudio accepts an index from 0 to 36; any index above
        // 36 is out of range for the list.
        for (int i = 0; i <= 36; i++) audio.audioclips.Add(new AudioClip { name = i.ToString() });
        var data = Go("data");
        // All three slot components sit on one "data" object, and each reads its own PlayerPrefs
        // key in Awake.
        data.AddComponent<data1>();
        data.AddComponent<data2>();
        data.AddComponent<data3>();
    }

    // Child 0 is the filled panel (its name and dead mark), child 1 the empty one.
    static GameObject Slot(Main m, int i)
    {
        // Slot i is named "dataobj" plus i; i is a parameter here, so each lambda keeps its own
        // slot number.
        var slot = Go("dataobj" + i, m.main2);
        // The filled panel starts inactive, so a fresh slot shows only "empty". Clicking "file"
        // calls continuegame(i) and clicking "empty" calls createnewfile(i).
        var file = Button(slot, "file", () => m.continuegame(i), false).gameObject;
        Text(file, "name");
        Go("dead", file, false);
        Button(slot, "empty", () => m.createnewfile(i));
        return slot;
    }

    /// <summary>
    /// Builds the game scene: the player with Animator, Rigidbody and Collider, the item table
    /// holder, the save helpers, a HUD canvas with bars, notices, bag, joystick, attack and jump
    /// buttons, dialog, shop, reward panels, lock, camera, and finally the town.
    /// </summary>
    static void City()
    {
        var player = Go("Player");
        var pl = player.AddComponent<player>();
        pl.playanim = player.AddComponent<Animator>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<Collider>();
        var info = Go("propinfo").AddComponent<propinfo>();
        // The same table is read again below through info.objectsInfoListText, so the bag's eat
        // buttons and the shop's rows come from it.
        info.objectsInfoListText = Resources.Load<TextAsset>("objectsInfoList");
        Go("savedata").AddComponent<savedata>();
        Go("jsonsave").AddComponent<jsonsave>();

        var canvas = Go("Canvas");
        var panel = canvas.AddComponent<GamePanel>();
        var pg = Go("playgame").AddComponent<playgame>();
        // playgame and MoveBtn share the player's Animator.
        pg.animator = pl.playanim;
        panel.hpnum = Pips(canvas, "hpnum");
        panel.hungrynum = Pips(canvas, "hungrynum");
        panel.waternum = Pips(canvas, "waternum");
        panel.pname = Text(canvas, "name");
        // The four number texts and hpimage all start inactive.
        pg.hptext = Text(canvas, "hptext", "", false);
        pg.hungrytext = Text(canvas, "hungrytext", "", false);
        pg.watertext = Text(canvas, "watertext", "", false);
        pg.moneytext = Text(canvas, "moneytext", "", false);
        pg.hpimage = Go("hpimage", canvas, false);
        pg.hpimage.AddComponent<hpimage>();
        // All six notices start hidden. Each one's close button passes that notice to closepanel.
        pg.hp50panel = Notice(canvas, pg, "hp50", "体力只剩一半了");
        pg.hp100panel = Notice(canvas, pg, "hp100", "体力已满");
        pg.hungry50panel = Notice(canvas, pg, "hungry50", "肚子饿了");
        pg.hungry100panel = Notice(canvas, pg, "hungry100", "已经吃饱了");
        pg.water50panel = Notice(canvas, pg, "water50", "口渴了");
        pg.water100panel = Notice(canvas, pg, "water100", "已经喝饱了");
        Button(canvas, "pause", panel.clickpause);
        Button(canvas, "bagbtn", panel.openBag);
        Button(canvas, "freemoney", panel.viewmoney);
        panel.pausepanel = Go("pausepanel", canvas, false);
        Button(panel.pausepanel, "continue", panel.continuegame);
        Button(panel.pausepanel, "replay", panel.replay);
        Button(panel.pausepanel, "title", panel.main);
        // The bag stays active, so its Awake, Start and Update run from the scene's load, but it
        // is moved out to x 3000.
        panel.bag = Go("bag", canvas);
        panel.bag.transform.localPosition = new Vector3(3000, 0, 0);
        var b = panel.bag.AddComponent<bag>();
        b.weightnum = Text(panel.bag, "weight", "0");
        b.moneynum = Text(panel.bag, "money", "0");
        b.itemlist = Text(panel.bag, "list");
        Button(panel.bag, "close", panel.closeBag);
        // Eat buttons are added under the bag after its texts exist.
        Eat(panel.bag, b, info.objectsInfoListText);

        var stick = Go("joystick", canvas);
        stick.transform.localPosition = new Vector3(200, 200, 0);
        var mv = Go("knob", stick).AddComponent<MoveBtn>();
        mv.player = player;
        mv.animator = pl.playanim;
        // "attack" holds a child "punch", which becomes pl.attack, while pl.attack1 is the
        // "attack1" button itself. Both buttons call mv.attack.
        pl.attack = Go("punch", Button(canvas, "attack", mv.attack).gameObject);
        pl.attack1 = Button(canvas, "attack1", mv.attack).gameObject;
        pl.attack2 = Button(canvas, "attack2", mv.attack2).gameObject;
        Button(canvas, "jump", mv.jump);

        var dlg = Go("DialogManager").AddComponent<DiaLogManager>();
        dlg.dialogpanel = Go("dialog", canvas, false);
        dlg.dialoftext = Text(dlg.dialogpanel, "text");
        // Each dialog button's label is a child "Text" of the button, and both buttons call
        // clickBtn.
        dlg.clickbtn1 = Text(Button(dlg.dialogpanel, "btn1", dlg.clickBtn).gameObject, "Text");
        dlg.clickbtn2 = Text(Button(dlg.dialogpanel, "btn2", dlg.clickBtn).gameObject, "Text");
        Button(dlg.dialogpanel, "close", dlg.closedialog);
        // The shop and reward panels are built here and handed to the dialog manager.
        dlg.shoppanel = Shop(canvas, info.objectsInfoListText);
        dlg.qitaopanel = Result(canvas);
        Daily(canvas);
        Online(canvas);

        var lk = Go("lock", canvas).AddComponent<unlocking>();
        // The lock's "slider" child is handed over as a Transform. "lost" starts hidden, and
        // "pick" calls clicklock.
        lk.son = Go("slider", lk.gameObject).transform;
        lk.lost = Go("lost", lk.gameObject, false);
        Button(lk.gameObject, "pick", lk.clicklock);

        // The touch area orbits around the player and carries the camera with it.
        var look = Go("touch", canvas).AddComponent<shijiao>();
        // The camera is a child of "touch" at local (0, 5, -8) and is tagged "MainCamera", the tag
        // Unity's Camera.main looks for.
        var cam = Go("3rdPersonCamera", look.gameObject);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.transform.localPosition = new Vector3(0, 5, -8);
        look.playerobj = player;
        look.followcamera = cam;
        // The town is built last and handed to playgame.
        pg.city = Town();
    }

    static GameObject Pips(GameObject parent, string name)
    {
        var bar = Go(name, parent);
        // Each bar gets children "0" to "9", each holding a single "pip".
        for (int i = 0; i < 10; i++) Go("pip", Go(i.ToString(), bar));
        return bar;
    }

    static GameObject Notice(GameObject canvas, playgame pg, string name, string text)
    {
        var notice = Text(canvas, name, text, false).gameObject;
        // The lambda captures this notice, so closepanel receives the very object it belongs to.
        Button(notice, "close", () => pg.closepanel(notice));
        return notice;
    }

    // The item table's rows, each split into its fields.
    static IEnumerable<string[]> Rows(TextAsset table) => table.text.Split('\n').Select(line => line.Split(','));

    // A row for each food and lottery item of the table, named by its id.
    static GameObject Shop(GameObject canvas, TextAsset table)
    {
        // Waste rows are skipped. Field 0 is the id, field 1 the name and field 4 the type; food
        // shows field 8 as its price and lottery field 5.
        var shop = Go("shop", canvas, false).AddComponent<shop>();
        shop.moneynum = Text(shop.gameObject, "money");
        shop.content = Go("content", shop.gameObject);
        foreach (string[] w in Rows(table))
        {
            if (w[4] == "waste") continue;
            var item = Go(w[0], shop.content).AddComponent<shopitem>();
            // shopitem.item points at the row's own object.
            item.item = item.gameObject;
            Text(item.gameObject, "name", w[1]);
            item.itemmoney = Text(item.gameObject, "price", w[4] == "food" ? w[8] : w[5]);
            item.itemnum = Text(item.gameObject, "num", "1");
            Button(item.gameObject, "up", item.upclick);
            Button(item.gameObject, "down", item.downclick);
            Button(item.gameObject, "buy", item.buy);
            // The "not enough money" and "success" texts start hidden.
            item.tishi = Text(item.gameObject, "tishi", "金钱不足", false).gameObject;
            item.successtxt = Text(item.gameObject, "success", "购买成功", false).gameObject;
        }
        Button(shop.gameObject, "close", shop.close);
        return shop.gameObject;
    }

    // An eat button for each food item of the table, named by its id.
    static void Eat(GameObject panel, bag b, TextAsset table)
    {
        // Only food rows get a button, so field 0 of each must parse as an integer. The parsed id
        // is captured per row, so button "12" calls b.eat(12).
        var eat = Go("eat", panel);
        foreach (string[] w in Rows(table))
        {
            if (w[4] != "food") continue;
            int id = int.Parse(w[0]);
            Button(eat, w[0], () => b.eat(id));
        }
    }

    // Child 0 money (amount at child 4), child 1 an item (icon at child 0), child 2 nothing.
    static GameObject Result(GameObject canvas)
    {
        // The panel starts inactive with children money, item and none, in that order. Money's
        // children are title, coin, take, double and amount, which puts amount at index 4.
        var q = Go("qidao", canvas, false).AddComponent<qidaopanel>();
        var money = Go("money", q.gameObject);
        Text(money, "title", "获得金钱");
        Image(money, "coin");
        Button(money, "take", q.getmoney);
        Button(money, "double", q.get2money);
        q.moneynum = Text(money, "amount").gameObject;
        q.item = Go("item", q.gameObject);
        Image(q.item, "icon");
        Button(q.item, "take", q.getitem);
        Button(q.item, "double", q.getitem2);
        var none = Go("none", q.gameObject);
        Button(none, "leave", q.likai);
        Button(none, "again", q.againqitao);
        return q.gameObject;
    }

    static void Daily(GameObject canvas)
    {
        // The daily object is itself a button; its listener, added last, opens dailypanel. Three
        // panels start inactive. The first two close by SetActive alone, while the success panel
        // closes through closegetsuccesspane.
        var d = Go("daily", canvas).AddComponent<meirjiangli>();
        var open = d.gameObject.AddComponent<Button>();
        d.lingqu = Text(d.gameObject, "lingqu", "领取").gameObject;
        d.mingr = Text(d.gameObject, "mingr", "明日再来").gameObject;
        d.meirpanel = Go("dailypanel", canvas, false);
        Button(d.meirpanel, "claim", d.getjiangli);
        Button(d.meirpanel, "double", d.getjiangli2);
        Button(d.meirpanel, "close", () => d.meirpanel.SetActive(false));
        d.doublegetpanel = Go("dailydouble", canvas, false);
        Button(d.doublegetpanel, "watch", d.doublegetBtn);
        Button(d.doublegetpanel, "close", () => d.doublegetpanel.SetActive(false));
        d.getsuccesspanel = Go("dailysuccess", canvas, false);
        Button(d.getsuccesspanel, "close", d.closegetsuccesspane);
        open.onClick.AddListener(() => d.meirpanel.SetActive(true));
    }

    static void Online(GameObject canvas)
    {
        // The online object is itself a button calling showzaixianpanel. The countdown starts at
        // "00:10", and four named sprites are handed over. Both panels start hidden and close
        // through closePanel with their own object.
        var z = Go("online", canvas).AddComponent<zaixianjiangli>();
        z.gameObject.AddComponent<Button>().onClick.AddListener(z.showzaixianpanel);
        z.image = Image(z.gameObject, "image").gameObject;
        z.daojishi = Text(z.gameObject, "countdown", "00:10");
        z.lingqutxt = Text(z.gameObject, "lingqu", "领取").gameObject;
        z.mingrtxt = Text(z.gameObject, "mingr", "明日再来").gameObject;
        z.jiangli1 = new Sprite { name = "jiangli1" };
        z.jiangli2 = new Sprite { name = "jiangli2" };
        z.jiangli3 = new Sprite { name = "jiangli3" };
        z.jiangli4 = new Sprite { name = "jiangli4" };
        z.zaixianpanel = Go("onlinepanel", canvas, false);
        z.zaixianitem = Image(z.zaixianpanel, "item").gameObject;
        Button(z.zaixianpanel, "claim", z.lingqu);
        Button(z.zaixianpanel, "double", z.lingqu2);
        Button(z.zaixianpanel, "close", () => z.closePanel(z.zaixianpanel));
        z.tommorpanel = Go("tomorrow", canvas, false);
        Button(z.tommorpanel, "close", () => z.closePanel(z.tommorpanel));
    }

    // The townspeople and bins, tagged by what they are, and a fire.
    static GameObject Town()
    {
        // Builds 20 objects: ten people, four lajixiang and six lajitong, each named and tagged
        // with its own name. They stand 4 units apart at z 10: index 0 at x -40 and index 19 at x
        // 36. Only the ten people get an Animator and a "board" with lookcamera 2 units above.
        var city = Go("city");
        string[] people = { "shopman", "wasteman", "gentleman", "tyrantman", "oldman", "youngman", "youngwoman", "workman", "beautywoman", "badman" };
        var things = new List<string>(people) { "lajixiang1", "lajixiang2", "lajixiang3", "lajixiang4" };
        for (int i = 1; i <= 6; i++) things.Add("lajitong" + i);
        for (int i = 0; i < things.Count; i++)
        {
            var g = Go(things[i], city);
            g.tag = things[i];
            g.transform.position = new Vector3(i * 4 - 40, 0, 10);
            g.AddComponent<Collider>();
            if (i >= people.Length) continue;
            g.AddComponent<Animator>();
            Go("board", g).AddComponent<lookcamera>().transform.localPosition = new Vector3(0, 2, 0);
        }
        // The fire's AudioSource sits on the same object as its script.
        var fire = Go("fire", city).AddComponent<FireConstantBaseScript>();
        fire.AudioSource = fire.gameObject.AddComponent<AudioSource>();
        return city;
    }

    // A bin's grid: each cell has its icon as child 0 and its cover as child 1.
    static GameObject Bin(int cells, string marks, bool big)
    {
        // Both bin kinds use the root name "laji". Cells "0" onward are added to the grid and to
        // the list in the same order.
        var root = Go("laji");
        var grid = Go("grid", root);
        var list = new List<lajiGrid>();
        for (int i = 0; i < cells; i++)
        {
            var cell = Go(i.ToString(), grid);
            list.Add(cell.AddComponent<lajiGrid>());
            Image(cell, "icon");
            Go("cover", cell).AddComponent<zhedang>();
        }
        var counter = Text(root, "counter", marks);
        // big picks laji and otherwise laji2. Both receive the same grid, cell list, counter and
        // close and refresh buttons.
        if (big)
        {
            var l = root.AddComponent<laji>();
            l.gridList = grid;
            l.itemGridList = list;
            l.currxj = counter;
            Button(root, "close", l.closelaji);
            Button(root, "refresh", l.shuaxin);
        }
        else
        {
            var l = root.AddComponent<laji2>();
            l.gridList = grid;
            l.itemGridList = list;
            l.currxj = counter;
            Button(root, "close", l.closelaji);
            Button(root, "refresh", l.shuaxin);
        }
        return root;
    }

    static GameObject MoneyFly()
    {
        // The three coins each get an Animation and are handed to moneyfly.
        var root = Go("moneyfly");
        var fly = root.AddComponent<moneyfly>();
        fly.fly1 = Go("coin1", root);
        fly.fly2 = Go("coin2", root);
        fly.fly3 = Go("coin3", root);
        fly.fly1.AddComponent<Animation>();
        fly.fly2.AddComponent<Animation>();
        fly.fly3.AddComponent<Animation>();
        return root;
    }

    static void Over()
    {
        // The game-over canvas has two buttons, wired to GameOver's sure and fuhuo.
        var canvas = Go("Canvas");
        var over = canvas.AddComponent<GameOver>();
        Button(canvas, "sure", over.sure);
        Button(canvas, "fuhuo", over.fuhuo);
    }
}
