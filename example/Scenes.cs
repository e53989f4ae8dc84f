// Builders for the game's five scenes, registered with the engine stand-in: each makes the objects and
// scripts the Unity scene holds, with every field the scripts use set. Fields a builder leaves unset
// are filled with plain objects (Fill).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds every scene in code for the Engine: Register maps five level names to three builders, and
/// the three race levels share Race. Each builder makes GameObjects through Obj, Script and Part
/// and wires the manager scripts' fields to the parts it made. Only then does it call Fill, which
/// gives each public object field still null a placeholder child. Fill leaves fields set before it
/// alone, so that order matters. Persistent makes the cross-scene objects only when their myScript
/// is null. The constants set the track and truck counts and the track length, star times and
/// recording length that the prefabs share.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Sets the count of tiles per scroll, track sprites, track prefabs and recordings.
    /// </summary>
    public const int Tracks = 25;
    /// <summary>
    /// Sets the count of truck prefabs, Truck1 to Truck6, and of ghosts, Ghost1 to Ghost6.
    /// </summary>
    public const int Trucks = 6;
    /// <summary>
    /// Length of each recording; with EndX it fixes the recorded speed at 200 / 15 ≈ 13.33 units a
    /// second.
    /// </summary>
    public const float GhostSeconds = 15f;
    /// <summary>
    /// Local x of every track's Point_End and of each recording's last sample.
    /// </summary>
    public const float EndX = 200f;
    /// <summary>
    /// Each track gets its own copy through ToArray, so changing one LevelInfo's times leaves the
    /// others alone.
    /// </summary>
    public static readonly float[] StarTimes = { 20f, 30f, 40f };

    // Fields that are empty in the scenes: the scripts set them at run time.
    static readonly string[] LeftEmpty = { "MyPlayer", "GhostObj" };

    public static void Register()
    {
        Engine.Register("Menu", Menu);
        Engine.Register("Loading", Loading);
        // All three race scenes use the same builder, so they differ only in name.
        Engine.Register("1_Game_Desert", Race);
        Engine.Register("2_Game_Snow", Race);
        Engine.Register("3_Game_Greenery", Race);
    }


    public static int Coins(int track)
    {
        // Coins rise by 7 a track: track 1 pays 157, track 25 pays 325.
        return 150 + 7 * track;
    }

    static void Menu()
    {
        // Menu and Race both call Persistent first, so whichever loads first makes the shared
        // objects.
        Persistent();
        Transform managers = Obj("Managers", null).transform;
        Script<RS_SetPrefsHash>("RS_SetPrefsHash", managers);
        MenuManager menu = Script<MenuManager>("MenuManager", managers);
        Script<SampleInfo>("SampleInfo", managers);

        Transform canvas = Obj("Canvas", null).transform;
        // Fill returns the script it was given, so it can wrap Script and keep the script's type.
        Tween_Menu title = Fill(Script<Tween_Menu>("Tween_Menu", canvas));
        Tween_Mode mode = Fill(Script<Tween_Mode>("Tween_Mode", canvas));
        Tween_SelectTrack track = Script<Tween_SelectTrack>("Tween_SelectTrack", canvas);
        // LevelScroll is made inactive and set before Fill, so Fill skips it and the tiles hang
        // under this object.
        track.LevelScroll = Obj("LevelScroll", track.transform, false);
        Fill(track);
        Tween_SelectTrackVS trackVs = Script<Tween_SelectTrackVS>("Tween_SelectTrackVS", canvas);
        trackVs.LevelScroll = Obj("LevelScroll", trackVs.transform, false);
        Fill(trackVs);
        Fill(Script<Tween_Set>("Tween_Set", canvas));
        Fill(Script<Tween_Credits>("Tween_Credits", canvas));
        Tween_Packs packs = Fill(Script<Tween_Packs>("Tween_Packs", canvas));
        // Packs is one of the parts Fill just made; shrinking it makes Show treat it as unseen.
        Shrink(packs.Packs);
        Tween_PopUp popUp = Fill(Script<Tween_PopUp>("Tween_PopUp", canvas));
        // The three popup panels start scaled to nothing in the same way.
        Shrink(popUp.Panel_Welcome, popUp.Panel_Rate1, popUp.Panel_Rate2);
        Tween_Upgrade upgrade = Fill(Script<Tween_Upgrade>("Tween_Upgrade", canvas));

        // MenuManager gets the very objects the track screens hold, so both scripts act on one
        // set. All of this runs before Fill(menu), which then fills only what is left.
        menu.LevelScrollC = track.LevelScroll;
        menu.LevelObjs = Tiles(track.LevelScroll.transform);
        // Each scroll gets its own 25 tiles; index 0 is Tile1.
        menu.LevelObjsVs = Tiles(trackVs.LevelScroll.transform);
        menu.LevelStarsObjs = track.Stars_Yellow;
        menu.LevelStarsObjsVs = trackVs.Stars_Yellow;
        menu.Text_LevelNo = track.Text_TrackNO.GetComponent<Text>();
        menu.Text_LevelBTime = track.Text_BTime.GetComponent<Text>();
        menu.Text_LevelNoVs = trackVs.Text_TrackNO.GetComponent<Text>();
        menu.Text_LevelBTimeVs = trackVs.Text_BTime.GetComponent<Text>();
        menu.LevelImage = track.LevelImage.GetComponent<Image>();
        menu.LevelImageVs = trackVs.LevelImage.GetComponent<Image>();
        // The sprites carry only a name, Track1 to Track25, so Show's sprite name tells which
        // track image is shown.
        menu.LevelImages = Enumerable.Range(1, Tracks).Select(n => new Sprite { name = "Track" + n }).ToArray();
        menu.Color_Sel = new Color(1f, 1f, 1f, 1f);
        menu.Color_DSel = new Color(0.5f, 0.5f, 0.5f, 1f);
        menu.Texts_InApp = new[] { Part<Text>("Text_Price1", packs.Panel.transform), Part<Text>("Text_Price2", packs.Panel.transform) };
        menu.Text_GPSign = Part<Text>("Text_Sign", title.Btn_Sign.transform);
        // Btn_UnlockAllL on each screen comes from Fill and so starts shrunk, because its name
        // starts with Btn.
        menu.Btn_UnlockAllLevels = new[] { mode.Btn_UnlockAllL, track.Btn_UnlockAllL, trackVs.Btn_UnlockAllL };
        menu.Btn_UnlockAllTrucks = new[] { Part<Image>("Btn_UnlockAllTrucks", upgrade.Panel.transform).gameObject };
        menu.Btn_UnlockAll = new[] { Part<Image>("Btn_UnlockAll", packs.Panel.transform).gameObject };
        // One cash text is on the title's coins button, and one is in each of the pack and upgrade
        // panels.
        menu.Text_TotalCash = new[] { Part<Text>("Text_Cash", title.Btn_Coins.transform), Part<Text>("Text_Cash", packs.Panel.transform),
                                      Part<Text>("Text_Cash", upgrade.Panel.transform) };
        Fill(menu);
    }

    static void Loading()
    {
        // Loading makes no Persistent objects and no canvas.
        Script<LoadingManager>("LoadingManager", null);
    }

    static void Race()
    {
        Persistent();
        // The blast is made once as a root and turned into a prefab; the mine and every truck's
        // VehicleDamage share it.
        GameObject blast = Engine.Prefab(Obj("Blast", null));
        Transform managers = Obj("Managers", null).transform;
        Transform canvas = Obj("Canvas", null).transform;

        PlayAreaManager play = Script<PlayAreaManager>("PlayAreaManager", canvas);
        // The pause canvas starts inactive, with both its scripts already on it.
        play.Canvas_Pause = Obj("Canvas_Pause", canvas, false);
        play.Canvas_Pause.AddComponent<PauseManager>();
        play.Canvas_Pause.AddComponent<Tween_Pause>();
        Part<Text>("Text_Paused", play.Canvas_Pause.transform).text = "Paused";
        play.PanelTime = Obj("PanelTime", canvas);
        play.Panel_TTime = Obj("Panel_TTime", canvas);
        play.Panel_PBar = Obj("Panel_PBar", canvas);
        play.Panel_ReachStar = Obj("Panel_ReachStar", canvas);
        // The hit-star and rounds panels start inactive; the time, target-time, progress and
        // reach-star panels start active.
        play.Panel_HitStar = Obj("Panel_HitStar", canvas, false);
        play.Panel_Rounds = Obj("Panel_Rounds", canvas, false);
        Part<Text>("Text_Rounds", play.Panel_Rounds.transform).text = "1 of 3";
        play.Panel_Help = Part<Image>("Panel_Help", canvas, false).gameObject;
        play.Panel_StopVehicle = Part<Image>("Panel_StopVehicle", canvas, false).gameObject;
        play.Panel_Hit = Part<Image>("Panel_Hit", canvas, false).gameObject;
        play.Slider_ProgressBar = Part<Slider>("Slider_ProgressBar", play.Panel_PBar.transform).gameObject;
        // Accel and brake carry an Animator, which Show reports through its Anim bool.
        play.Btn_Accel = Part<Animator>("Btn_Accel", canvas).gameObject;
        play.Btn_Brake = Part<Animator>("Btn_Brake", canvas).gameObject;

        GameManager game = Script<GameManager>("GameManager", managers);
        game.Text_CurrentTime = Part<Text>("Text_CurrentTime", play.PanelTime.transform);
        game.Text_TargetTime = Part<Text>("Text_TargetTime", play.Panel_TTime.transform);
        GameObject health = Obj("Panel_Health", canvas);
        game.HealthBar_Green = Part<Image>("HealthBar_Green", health.transform);
        game.Text_Health = Part<Text>("Text_Health", health.transform);
        game.Text_Health.text = "100%";
        // Players[0] is Truck1, and Selected_VehicleNo starts at 1.
        game.Players = Enumerable.Range(1, Trucks).Select(n => TruckPrefab(n, blast)).ToArray();
        game.Selected_VehicleNo = 1;

        LevelManager levels = Script<LevelManager>("LevelManager", managers);
        levels.Stars_PlayArea = Enumerable.Range(1, 3).Select(n => Part<Image>("Star" + n, play.Panel_ReachStar.transform).gameObject).ToArray();
        // The hit stars are made inactive, unlike the reach stars above.
        levels.HitStars_PlayArea = Enumerable.Range(1, 3).Select(n => Part<Image>("HitStar" + n, play.Panel_HitStar.transform, false).gameObject).ToArray();
        // TrackPrefab is called with 1 to 25; the number decides each track's type, coins and
        // stars.
        levels.LevelObj = Enumerable.Range(1, Tracks).Select(TrackPrefab).ToArray();

        Tween_LC complete = Fill(Script<Tween_LC>("Tween_LC", canvas));
        Tween_Crash crash = Fill(Script<Tween_Crash>("Tween_Crash", canvas));
        // Fill made Panel_Crash active like any placeholder, so it is switched off here, as is the
        // AI-reached panel below.
        crash.Panel_Crash.SetActive(false);
        Tween_AIReached reached = Fill(Script<Tween_AIReached>("Tween_AIReached", canvas));
        reached.Panel_Crash.SetActive(false);
        Tween_TimeUp timeUp = Fill(Script<Tween_TimeUp>("Tween_TimeUp", canvas));
        game.Text_TotalCash = new[] { Part<Text>("Text_Cash", complete.Panel.transform), Part<Text>("Text_Cash", crash.Panel.transform),
                                      Part<Text>("Text_Cash", timeUp.Panel.transform) };

        GameObject camera = Obj("Main Camera", null);
        // The offset puts the camera 8 units behind and 4 above the truck it follows.
        camera.AddComponent<SlideCameraNew>().Offset = new Vector3(-8f, 4f, 0f);
        camera.AddComponent<VehicleTilt>();

        GhostManager ghosts = Script<GhostManager>("GhostManager", managers);
        // Ghosts are inactive roots, each with a Rigidbody child named Body.
        ghosts.GhostObjs = Enumerable.Range(1, Trucks).Select(n => Ghost(n)).ToArray();
        LevelManager1Vs1 versus = Script<LevelManager1Vs1>("LevelManager1Vs1", managers);
        // Each track gets one recording, all children of the versus manager; Levels[0] belongs to
        // track 1.
        versus.Levels = Enumerable.Range(1, Tracks).Select(n => Recording(n, versus.transform)).ToArray();

        GameObject mine = Obj("Mine", null);
        // The mine sits at x 60, before the end at 200.
        mine.transform.position = new Vector3(60f, 0f, 0f);
        mine.AddComponent<MineScript>().BlastPart = blast;
        GameObject scroll = Obj("Scroll", null);
        // The Renderer is added to the same object and handed to OffSetScroll.
        scroll.AddComponent<OffSetScroll>().rend = scroll.AddComponent<Renderer>();
    }

    // The objects kept across scene loads: made once, by the first scene that finds them missing.
    static void Persistent()
    {
        // Each check reads myScript, so a new copy is made when the earlier one's myScript is null
        // or destroyed; only SoundsManager goes through Fill.
        if (SoundsManager.myScript == null)
            Fill(Script<SoundsManager>("SoundsManager", null));
        if (UtilityRS.myScript == null)
            Script<UtilityRS>("UtilityRS", null);
        // MyAdsManager alone decides whether Services, with both ad scripts, is made.
        if (MyAdsManager.myScript == null)
        {
            GameObject services = Obj("Services", null);
            services.AddComponent<MyAdsManager>();
            services.AddComponent<AdsManager>();
        }
    }

    // Track tiles: child 0 is the tint, child 1 the lock.
    static GameObject[] Tiles(Transform scroll)
    {
        return Enumerable.Range(1, Tracks).Select(n =>
        {
            GameObject tile = Part<Image>("Tile" + n, scroll).gameObject;
            // Tiles start at three-quarters scale; Tint is made before Lock to give that child
            // order.
            tile.transform.localScale = new Vector3(0.75f, 0.75f, 1f);
            Part<Image>("Tint", tile.transform);
            Part<Image>("Lock", tile.transform);
            return tile;
        }).ToArray();
    }

    static GameObject TrackPrefab(int n)
    {
        GameObject path = Obj("LevelPath_" + n, null);
        LevelInfo info = path.AddComponent<LevelInfo>();
        // Lava tracks are checked first, so a number in both lists becomes StandOnStar; numbers in
        // neither become ReachTheDestination.
        info.LevelType = MyGamePrefs.LavaLevles.Contains(n) ? LevelInfo.LevelTypes.StandOnStar
                       : MyGamePrefs.StarLevles.Contains(n) ? LevelInfo.LevelTypes.HittingObjects
                       : LevelInfo.LevelTypes.ReachTheDestination;
        info.LevelStarTimes = StarTimes.ToArray();
        info.LevelCoins = Coins(n);
        info.Point_Start = Obj("Point_Start", path.transform);
        info.Point_End = Obj("Point_End", path.transform);
        info.Point_End.transform.localPosition = new Vector3(EndX, 0f, 0f);
        if (info.LevelType == LevelInfo.LevelTypes.HittingObjects)
        {
            // Only hitting tracks get stars. For s 1, 2 and 3, x is 50, 100 and 150 at height 1.
            // Each star is tagged with its own name, StarC1 to StarC3, so touch StarC1 can find
            // it, and gets a BoxCollider and a Glow child.
            for (int s = 1; s <= 3; s++)
            {
                GameObject star = Obj("StarC" + s, path.transform);
                star.tag = star.name;
                star.transform.localPosition = new Vector3(EndX * s / 4f, 1f, 0f);
                star.AddComponent<BoxCollider>();
                Obj("Glow", star.transform);
            }
        }
        return Engine.Prefab(path);
    }

    static GameObject TruckPrefab(int n, GameObject blast)
    {
        GameObject truck = Obj("Truck" + n, null);
        // Trucks start at height 1, the height of every recording sample.
        truck.transform.localPosition = new Vector3(0f, 1f, 0f);
        truck.AddComponent<Rigidbody>();
        truck.AddComponent<BoxCollider>();
        truck.AddComponent<StarTrigger>();
        truck.AddComponent<VehicleDamage>().BlastPart = blast;
        truck.AddComponent<RCC_CarControllerV3>();
        return Engine.Prefab(truck);
    }

    static GameObject Ghost(int n)
    {
        GameObject ghost = Obj("Ghost" + n, null, false);
        // Show lists Body through its Rigidbody once its ghost is active.
        Obj("Body", ghost.transform).AddComponent<Rigidbody>();
        return ghost;
    }

    // A recorded run from the start point to the track's end, one sample a physics step.
    static GameObject Recording(int n, Transform parent)
    {
        LevelsAI ai = Script<LevelsAI>("LevelsAI" + n, parent);
        // The cast truncates: a FrameTime of 0.25 would give 15 / 0.25 = 60 samples.
        int samples = (int)(GhostSeconds / Engine.FrameTime);
        Vector3 speed = new Vector3(EndX / GhostSeconds, 0f, 0f);
        // Sample i sits at EndX * i / (samples - 1). With 60 samples the first is at 0, the second
        // near 3.39 and the last exactly at 200.
        ai.Target_Position = Enumerable.Range(0, samples).Select(i => new Vector3(EndX * i / (samples - 1), 1f, 0f)).ToList();
        // Rotation, velocity and angular velocity lists match the position count, so index i of
        // each describes the same step.
        ai.Target_Rotation = Enumerable.Repeat(Quaternion.identity, samples).ToList();
        ai.Target_Velocity = Enumerable.Repeat(speed, samples).ToList();
        ai.Target_AngularVelocity = Enumerable.Repeat(Vector3.zero, samples).ToList();
        return ai.gameObject;
    }

    static GameObject Obj(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        // The parent is set before SetActive; a null parent leaves the object a root.
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    static T Script<T>(string name, Transform parent) where T : MonoBehaviour, new()
    {
        // Scripts always get an active object.
        return Obj(name, parent).AddComponent<T>();
    }

    static T Part<T>(string name, Transform parent, bool active = true) where T : Component, new()
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    static void Shrink(params GameObject[] parts)
    {
        foreach (GameObject part in parts)
            part.transform.localScale = new Vector3(0f, 0f, 1f);
    }

    /// <summary>Fills the script's unset public object fields (three of each array) with plain children:
    /// a Text for names starting "Text", a sound for "Sound_", an Image for the rest; buttons start
    /// scaled to nothing, for the screens pop them in.</summary>
    static T Fill<T>(T script) where T : MonoBehaviour
    {
        // Only public instance fields declared on T itself are filled, not inherited ones; T is
        // the static type of the argument.
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            // A field is skipped when it is already set, hidden from the inspector, named in
            // LeftEmpty, or neither a GameObject nor a Component.
            if (f.GetValue(script) != null || f.IsDefined(typeof(HideInInspector)) || LeftEmpty.Contains(f.Name)
                || (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)))
                continue;
            if (!f.FieldType.IsArray)
            {
                f.SetValue(script, Plain(f.Name, type, script.transform));
                continue;
            }
            // Arrays get exactly three parts, named after the field plus 1 to 3, e.g.
            // Stars_Yellow1 to Stars_Yellow3.
            Array parts = Array.CreateInstance(type, 3);
            for (int i = 0; i < 3; i++)
                parts.SetValue(Plain(f.Name + (i + 1), type, script.transform), i);
            f.SetValue(script, parts);
        }
        return script;
    }

    static object Plain(string name, Type type, Transform parent)
    {
        // Example: Text_TimeUp gets a Text, Sound_ names get an AudioSource, and Btn_Retry gets an
        // Image.
        Component part = type == typeof(Text) || name.StartsWith("Text") ? Part<Text>(name, parent)
                       : name.StartsWith("Sound_") ? Part<AudioSource>(name, parent)
                       : Part<Image>(name, parent);
        // Array parts are checked by their numbered name, so all three parts of a Btn array are
        // shrunk.
        if (name.StartsWith("Btn"))
            Shrink(part.gameObject);
        // A GameObject field gets the object; a component field gets that object's component of
        // the field's type.
        return type == typeof(GameObject) ? part.gameObject : part.gameObject.GetComponent(type);
    }
}
