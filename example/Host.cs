/*
 * Turns scene indexes into code that builds each scene's objects, and lets the console and the
 * tests act as the player. register maps build indexes 0 to 2 to builders that EngineHost.load
 * runs. Each builder creates objects through obj, whose GameObject constructor adds them to
 * EngineHost.objects, and sets by hand the fields it must control. It then calls wire, which fills
 * the serialized GameObject and component fields still empty with objects found or made by name.
 * Because part reuses an object whose name already exists, scripts with fields of the same name
 * share one object, so the order of assignments and wire calls decides what each field gets. The
 * public input methods set EngineHost's pointer, click or key and then run one frame; wait runs
 * many.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity's part for the game's scripts: builds the scenes that Unity's scene files would hold (0
/// splash, 1 menu with the garage and the ad board, 2 the 44 levels), wires the scripts' fields
/// and hands them the player's pointer, clicks, keys and collisions. The console and the tests
/// both use it.
/// </summary>
public static class Host
{
    // Arrays that the scripts index past [1]; every other array gets two entries.
    static Dictionary<string, int> array_sizes = new Dictionary<string, int>
    {
        { "cursor_classic", 3 }, { "cursor_rocket", 3 }, { "cursor_monstr", 3 }, { "cursor_proSport", 3 },
        { "cursor_legend", 3 }, { "cursor_pickup", 6 }, { "cursor_sport", 6 }, { "yse_or_not", 4 },
        { "yse_or_not_sport", 4 }, { "yse_or_not_classic_update", 4 }, { "yse_or_not_monstr_update", 4 },
        { "yse_or_not_sports_update", 4 }, { "obj_butt_start", 5 }, { "tabl_ads", 3 }, { "Life_anim", 3 }
    };

    /// <summary>
    /// This only fills the builder table. Nothing is built until EngineHost.load runs one of these:
    /// Program does so for index 0, and frame does so when a script asks SceneManager for a scene.
    /// </summary>
    public static void register()
    {
        EngineHost.scenes[0] = build_splash;
        EngineHost.scenes[1] = build_menu;
        EngineHost.scenes[2] = build_levels;
    }

    /// <summary>
    /// Searches every object in EngineHost.objects, active or not, and returns the first with
    /// exactly this name, or null. With duplicate names, the one created earliest wins, since
    /// objects are added in creation order.
    /// </summary>
    public static GameObject find(string name)
    {
        return EngineHost.objects.FirstOrDefault(o => o.name == name);
    }

    /// <summary>
    /// Makes a root object unless a parent is given. A parent that is null or destroyed counts as
    /// none through Object's bool conversion. Active defaults to true, so pass active: false for
    /// objects that must start hidden.
    /// </summary>
    static GameObject obj(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var go = new GameObject(name);
        go.tag = tag;
        go.transform.parent = parent ? parent.transform : null;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Reparents each child under parent. A component counts as its object, so colliders can be
    /// passed straight from script fields. Only the parent link changes; positions are left as they
    /// are.
    /// </summary>
    static void inside(GameObject parent, params UnityEngine.Object[] children)
    {
        foreach (var child in children)
        {
            (child as GameObject ?? ((Component)child).gameObject).transform.parent = parent.transform;
        }
    }

    // As Unity's serializer: each reference field, public or [SerializeField], that is still
    // empty gets an object named after it (array entries: the name and the index) with the
    // component its type names.
    static void wire(MonoBehaviour script, params string[] skip)
    {
        // Private fields are visited too, but the serialized check below keeps out those without
        // [SerializeField].
        foreach (var f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            // For an array, the element type decides whether it is wired: GameObject[] and
            // Collider[] are filled, while int[] or Material, which is not a Component, is
            // skipped.
            var type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            bool serialized = f.IsPublic || f.GetCustomAttribute<SerializeField>() != null;
            // A field already set, by hand above or by an earlier wire, is left alone. So is any
            // name in skip, which keeps whatever value it had.
            if (!serialized || skip.Contains(f.Name) || f.GetValue(script) != null
                || (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)))
            {
                continue;
            }
            if (!f.FieldType.IsArray)
            {
                f.SetValue(script, part(f.Name, type));
                continue;
            }
            // The size comes from array_sizes, looked up by field name alone, or is two otherwise.
            // For example, cursor_pickup gets six entries, objects cursor_pickup0 to
            // cursor_pickup5.
            var entries = Array.CreateInstance(type, array_sizes.TryGetValue(f.Name, out int n) ? n : 2);
            for (int i = 0; i < entries.Length; i++)
            {
                entries.SetValue(part(f.Name + i, type), i);
            }
            f.SetValue(script, entries);
        }
    }

    /// <summary>
    /// Looks the name up first, so an object made earlier by a builder or by another script's wire
    /// is reused. A GameObject field takes the object itself; a component field takes the object's
    /// first component of a fitting type, or a new one added to it. Objects made here are active
    /// roots.
    /// </summary>
    static object part(string name, Type type)
    {
        var go = find(name) ?? obj(name);
        if (type == typeof(GameObject))
        {
            return go;
        }
        return go.GetComponents().FirstOrDefault(type.IsInstanceOfType) ?? go.AddComponent(type);
    }

    static void build_splash()
    {
        // Scene 0 holds only the splash script on an active root, so it takes part from the first
        // frame after loading.
        obj("splash").AddComponent<Load_null_scene>();
    }

    static void build_menu()
    {
        // Tagged MainCamera so that Camera.main finds it; the map camera of scene 2 keeps the
        // default tag.
        var cam = obj("Main Camera", tag: "MainCamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<Animator>();
        var menu = obj("menu");
        var smp = menu.AddComponent<Scr_menu_paga>();
        // BoxHitScr starts disabled: EngineHost still runs its Awake, but not its Start or Update
        // until some script sets enabled.
        var bhs = menu.AddComponent<BoxHitScr>();
        bhs.enabled = false;
        var book = obj("book");
        book.AddComponent<MegaBookBuilder>();
        var ads = obj("ads").AddComponent<TimerADS>();
        // adType is a private field of TimerADS, so it is set through reflection with the
        // NonPublic flag.
        typeof(TimerADS).GetField("adType", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ads, CrazyAdType.rewarded);
        // These links are set before the wire calls, which only fill fields that are still null,
        // so wire keeps them.
        smp.cur_scen_ = 2;
        smp.cur_lvl_load_ = 0;
        smp.c_a_m_ = cam;
        smp.s_book = book;
        smp.tads = ads;
        bhs.m_scr_scr_scr = smp;
        ads.bhs = bhs;
        // smp is wired first, so the objects it creates by field name are the ones that bhs and
        // ads receive for fields of the same name.
        wire(smp);
        wire(bhs);
        wire(ads);

        // This must run after wire, because every field used here needs to hold an object already.
        // Collider fields are passed as components and moved by their objects.
        inside(bhs.all_coliders, bhs.c_classick, bhs.coli_select_classsik, bhs.c_pickup, bhs.coli_select_pickup,
            bhs.coli_buy_pickup, bhs.c_sport, bhs.coli_select_sport, bhs.coli_buy_sport, bhs.c_rocekt,
            bhs.coli_select_rocekt, bhs.c_monstr, bhs.coli_select_monstr, bhs.c_proSport, bhs.coli_select_proSport,
            bhs.c_legend, bhs.c_select_lvl, bhs.c_start, bhs.Colider_updat_classic, bhs.colider_update_monster,
            bhs.colider_update_proSport);
        inside(bhs.Colider_updat_classic, bhs.c_classic_update);
        inside(bhs.colider_update_monster, bhs.c_update_monstr);
        inside(bhs.colider_update_proSport, bhs.c_update_proSport);
        inside(bhs.colider_buyPickupMenu, bhs.coli_yes_buy_pickup, bhs.coli_no_buy_pickup);
        inside(bhs.colider_buySportMenu, bhs.coli_yes_buy_sport, bhs.coli_no_buy_sport);
        // All three update menus are built the same way. Their tabl arrays have two entries
        // because their names are not in array_sizes.
        upgrade_menu(bhs.obj_update_cl, bhs.c_no_classic_update, bhs.classic_update_menu_tabl, bhs.c_yes_classic_update);
        upgrade_menu(bhs.obj_update_monstr, bhs.c_no_monstr_update, bhs.monstr_update_menu_tabl, bhs.c_yes_monstr_update);
        upgrade_menu(bhs.obj_update_sports, bhs.c_no_sports_update, bhs.sports_update_menu_tabl, bhs.c_yes_sports_update);
        // Physics.Raycast and touch reach a collider only while it is enabled and its object is
        // active in the hierarchy. These two panels and two colliders therefore stay out of reach
        // until a script turns them on.
        bhs.colider_buyPickupMenu.SetActive(false);
        bhs.colider_buySportMenu.SetActive(false);
        bhs.c_pickup.enabled = false;
        bhs.c_sport.enabled = false;
    }

    // The menu holds its "no" collider and its panels; the "can upgrade" panel [1] holds "yes".
    static void upgrade_menu(GameObject menu, Collider no, GameObject[] tabl, Collider yes)
    {
        // yes sits under tabl[1], which sits under menu, so it is reachable only while both are
        // active. All three start inactive.
        inside(menu, no, tabl[0], tabl[1]);
        inside(tabl[1], yes);
        menu.SetActive(false);
        tabl[0].SetActive(false);
        tabl[1].SetActive(false);
    }

    static void build_levels()
    {
        // Tagged GM because time_game looks up Manager_parking by that tag; both manager scripts
        // sit on this one object.
        var gm = obj("GM", tag: "GM");
        var mp = gm.AddComponent<Manager_parking>();
        var plm = gm.AddComponent<parking_lvl_manager>();
        var tg = obj("time_game").AddComponent<time_game>();
        // The Text and the Animator are set by hand before any wire call, so these objects keep
        // them.
        tg.txt_time = tg.gameObject.AddComponent<Text>();
        var ta = obj("timer_add_").AddComponent<timer_add_>();
        ta.anim_view = ta.gameObject.AddComponent<Animator>();
        mp.man_lvl = plm;
        mp.Tim_game = tg;
        mp.timer_add_view = ta;
        plm.Mn_par = mp;
        plm.t_game = tg;
        // Player_main is left unwired.
        wire(mp, "Player_main");

        // Seven player cars, all tagged Player and inactive. FindGameObjectWithTag only sees
        // active objects, so touch and the enter command find whichever car has been activated.
        // Each car's pizza child and Player_trigger child are inactive in the hierarchy while the
        // car is.
        plm.cars_ = new GameObject[7];
        for (int c = 0; c < 7; c++)
        {
            var car = obj("car" + c, tag: "Player", active: false);
            car.AddComponent<Collider>();
            car.AddComponent<RCC_CarControllerV3>();
            car.AddComponent<obj_pizzaa>().pizza_ = obj("pizza" + c, car);
            obj("car" + c + "_trigger", car, "Player_trigger").AddComponent<Collider>();
            plm.cars_[c] = car;
        }
        // One slot per level for the level object and its enemy; build_level fills indexes 0 to 43
        // of both.
        plm.lvl_obj = new GameObject[44];
        plm.car_enamy_lvl = new GameObject[44];
        for (int i = 0; i < 44; i++)
        {
            build_level(i, gm, plm);
        }

        var camo = obj("camo").AddComponent<Chenge_camo>();
        // Material and Texture are plain Objects made with new, so they are not listed in
        // EngineHost.objects.
        camo.mat_auto = new Material { name = "car_material" };
        camo.tex_auto = new[] { new Texture { name = "camo0" }, new Texture { name = "camo1" }, new Texture { name = "camo2" } };
        // The map camera keeps the Untagged tag, so Camera.main never picks it.
        var map = obj("map_camera");
        map.AddComponent<Camera>();
        map.AddComponent<camera_map_scr>();
    }

    // Level i: its settings, start point, finish and the objects of its mode (i % 5).
    static void build_level(int i, GameObject gm, parking_lvl_manager plm)
    {
        // Modes repeat every five levels. Level 7 gives 7 % 5 = 2, a pizza level with need_pizza
        // 1, and level 43 gives mode 3. Mode 2 adds no objects of its own.
        int mode = i % 5;
        var lvl = obj("level" + i, active: false);
        var settings = lvl.AddComponent<time_lvl_obj>();
        // Every level gets 2:00, with both seconds digits left at 0, and names scene 2, this same
        // scene, as the next one.
        settings.L_minuts = 2;
        settings.id_next_scene = 2;
        settings.need_pizza = mode == 2 ? 1 : 0;
        settings.cur_mode_ = mode;
        // As a child of an inactive level, the Start point is invisible to FindGameObjectWithTag
        // until its level is activated.
        var start = obj("start" + i, lvl, "Start");
        start.transform.position = new Vector3(5, 0, -10);
        start.transform.rotation = Quaternion.Euler(10, 90, 5);
        // In mode 3 the finish starts inactive; it is the last target of the checkpoint chain
        // below.
        var finish = obj("finish" + i, lvl, active: mode != 3);
        finish.transform.position = new Vector3(60, 0, 80);
        finish.AddComponent<Collider>();
        finish.AddComponent<checkPoint_finish>().manager_p = gm;
        plm.lvl_obj[i] = lvl;
        // An inactive placeholder enemy; mode 4 replaces it with the rival.
        plm.car_enamy_lvl[i] = obj("enemy" + i, active: false);

        if (mode == 0)
        {
            // Mode 0 adds an arrow aimed at the finish, a ball tagged Ball, a gate and a second
            // finish point linked to GM.
            var arrow = obj("arrow" + i, lvl).AddComponent<point_arrow>();
            arrow.transform.position = new Vector3(0, 2, 0);
            arrow.arrow_im = arrow.transform;
            arrow.points_ = finish.transform;
            var ball = obj("ball" + i, lvl, "Ball");
            ball.AddComponent<Collider>();
            ball.AddComponent<Ball_scr>();
            var gate = obj("gate" + i, lvl);
            gate.AddComponent<Collider>();
            gate.AddComponent<Ball_gate>();
            var point = obj("pfinish" + i, lvl);
            point.AddComponent<Collider>();
            point.AddComponent<point_finish>().man_ = gm;
        }
        if (mode == 1)
        {
            var money = obj("money" + i, lvl, "Money_level").AddComponent<MoneyLevelMan>();
            money.cur_max = 3;
            wire(money);
            for (int k = 0; k < 3; k++)
            {
                var coin = obj("coin" + i + "_" + k, lvl);
                coin.AddComponent<Collider>();
                coin.AddComponent<add_coin>();
            }
        }
        if (mode == 3)
        {
            var check = obj("check" + i, lvl).AddComponent<CheckLevelMan>();
            check.all_check = 3;
            wire(check);
            var next = finish;
            // Built from the last point back, so each point's next_point is one already made. For
            // level 3 the chain runs point3_0, point3_1, point3_2, then finish3. Only point k = 0
            // starts active.
            for (int k = 2; k >= 0; k--)
            {
                var point = obj("point" + i + "_" + k, lvl, active: k == 0);
                point.AddComponent<Collider>();
                var p_out = point.AddComponent<parking_out>();
                p_out.manager_p = gm;
                p_out.hudy_ = obj("hud" + i + "_" + k, lvl);
                p_out.next_point = next;
                p_out.cLVLm = check;
                next = point;
            }
        }
        if (mode == 4)
        {
            // The rival is a root object rather than a child of the level. It is tagged Enamy,
            // starts inactive with its AI driver disabled, and takes the placeholder's slot in
            // car_enamy_lvl.
            var rival = obj("rival" + i, tag: "Enamy", active: false);
            rival.transform.position = new Vector3(10, 0, 10);
            rival.AddComponent<RCC_AICarController>().enabled = false;
            plm.car_enamy_lvl[i] = rival;
            var duel = obj("duel" + i, lvl).AddComponent<DuelLevelMan>();
            duel.Ena_ = rival;
            duel.finish_p = finish;
            duel.wayPo_ = obj("waypoint" + i, lvl, active: false);
            // pla_ is left unwired.
            wire(duel, "pla_");
        }
    }

    // The player's side, as the console's commands do it.
    public static void wait(float seconds)
    {
        // Rounds to whole frames of 0.02 s. wait 1 gives 50 frames and wait 0.5 gives 25; a zero
        // or negative time runs none.
        for (int f = (int)Math.Round(seconds / EngineHost.frame_seconds); f > 0; f--)
        {
            EngineHost.frame();
        }
    }

    public static void point(string name)
    {
        // The pointer stays on this collider over later frames until it is changed, and
        // Physics.Raycast hits it only while the collider is live.
        EngineHost.pointer = find(name).GetComponent<Collider>();
        EngineHost.frame();
    }

    public static void click()
    {
        // Only the next frame sees this: frame moves the flag to click_now for that frame's
        // scripts and clears it, so one call gives one press.
        EngineHost.next_click = true;
        EngineHost.frame();
    }

    public static void key(KeyCode key)
    {
        // As with click, the key counts as pressed during this one frame only.
        EngineHost.next_key = key;
        EngineHost.frame();
    }

    // The collider of the active object tagged tag enters (or leaves) the trigger name. As in Unity, only an
    // active trigger whose collider is enabled is reached; says whether it was.
    public static bool touch(string name, string tag, string message = "OnTriggerEnter")
    {
        var trigger = find(name).GetComponent<Collider>();
        // Checked before sending because SendMessage tests only whether the object is active, not
        // whether the collider is enabled.
        bool reached = EngineHost.live(trigger);
        if (reached)
        {
            // The method gets one argument, the Collider of the first active object with the tag,
            // on every script of the trigger's object that has it.
            trigger.gameObject.SendMessage(message, GameObject.FindGameObjectWithTag(tag).GetComponent<Collider>());
        }
        // A frame runs whether or not the message was sent.
        EngineHost.frame();
        return reached;
    }
}
