// The scene data of the game, written as plain code: each builder makes the objects that the
// scripts of one scene look up, with the field values that their code and comments imply. Art and
// sound are blank placeholders.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void RegisterAll()
    {
        Engine.RegisterScene("MainScreen", MainScreen);
        Engine.RegisterScene("Menu", Menu);
        Engine.RegisterScene("VehicleSelection", VehicleSelection);
        Engine.RegisterScene("Upgrades", Upgrades);
        Engine.RegisterScene("Store", Store);
        Engine.RegisterScene("InAppAlert", InAppAlert);
        Engine.RegisterScene("Settings", Settings);
        Engine.RegisterScene("Stats", Stats);
        Engine.RegisterScene("Effects", Effects);
        Engine.RegisterScene("GamePlay", GamePlay);
        Engine.RegisterScene("Garage", Garage);
        Engine.RegisterScene("Options", Options);
        Engine.RegisterScene("ScrollTest", ScrollTest);
        Engine.RegisterScene("JSUseExample", JSUseExample);
    }

    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>A UI object: its position is its pixel centre, its size in pixels.</summary>
    static GameObject Ui(string name, float x, float y, float width, float height, Transform parent = null)
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.parent = parent;
        go.transform.position = new Vector3(x, y, 0);
        ((RectTransform)go.transform).sizeDelta = new Vector2(width, height);
        return go;
    }

    static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        var c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    static Texture2D Tex(string name) => new Texture2D(name);
    static AudioClip Clip(string name) => new AudioClip(name);

    static Text Label(string name, float x, float y, Transform parent = null, string text = "") =>
        Add<Text>(Ui(name, x, y, 200, 40, parent), t => t.text = text);

    /// <summary>A button: a UI object with its blank picture (RawImage) and its script.</summary>
    static T Button<T>(string name, float x, float y, Action<T> set = null, Transform parent = null, float width = 160, float height = 60) where T : ButtonListener
    {
        var go = Ui(name, x, y, width, height, parent);
        Add<RawImage>(go, r => r.texture = Tex(name));
        return Add(go, set);
    }

    static ButtonResponder Responder(string name, int number, float x, float y, Transform parent = null) =>
        Button<ButtonResponder>(name, x, y, b => b.buttonNumber = number, parent);

    /// <summary>A GUITexture element at a pixel rect (its transform at the screen origin, scale zero).</summary>
    static GUITexture GuiTexture(string name, float x, float y, float width, float height, Transform parent = null)
    {
        var go = Obj(name, parent);
        go.transform.localScale = Vector3.zero;
        return Add<GUITexture>(go, g => { g.texture = Tex(name); g.pixelInset = new Rect(x, y, width, height); });
    }

    /// <summary>The objects every scene with buttons holds: the ones the buttons and scripts call on.</summary>
    static void Common()
    {
        Add<Monitor>(Obj("Monitor"));
        Add<AkSound>(Obj("AkSound"), s => { s.menuBg = Clip("menuBg"); s.buttonSound = Clip("buttonSound"); s.cashSpentSound = Clip("cashSpentSound"); });
        Add<JCBridge>(Obj("JCBridge"));
        Add<FacebookInterface>(Obj("FacebookInterface"));
        Add<MusicPlayingScipt>(Obj("MusicPlayingScipt"), m => m.bgMusic = Clip("bgMusic"));
        var language = Add<Language>(Obj("Language"));
        // Eight languages; every button picture has one blank texture a language.
        foreach (var field in typeof(Language).GetFields().Where(f => f.FieldType == typeof(Texture2D[]) && !f.IsStatic))
            field.SetValue(language, Enumerable.Range(0, 8).Select(i => new Texture2D(field.Name.TrimStart('_') + "_" + i)).ToArray());
    }

    static void Stats()
    {
        Common();
        Responder("Back", 2, 80, 700);
    }
}
