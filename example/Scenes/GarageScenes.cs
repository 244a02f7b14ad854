// "Garage": the car garage screen of VehicleDisplayRotation, with six cars and their reflections on
// a turntable, the GUITexture bars, lines, borders, buttons and groups, and the sliding frames;
// "Options": the frames that Options slides.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Builds one car as a parent object with two children, Body and Tyres, all placed at the same
    /// world point, so the children have no offset from the car. A reflection sits one unit lower
    /// (y -1) than a car (y 0), and both are at z 5 like the turntable. Both renderers go to
    /// VehicleTextureLinks, along with the textures that Textures makes from the car's name.
    /// </summary>
    static GameObject Car(string name, Transform parent, bool reflection)
    {
        var car = Obj(name, parent, 0, reflection ? -1 : 0, 5);
        var body = Add<Renderer>(Obj(name + "Body", car.transform, 0, reflection ? -1 : 0, 5));
        var tyres = Add<Renderer>(Obj(name + "Tyres", car.transform, 0, reflection ? -1 : 0, 5));
        Add<VehicleTextureLinks>(car, v =>
        {
            v.paintTextures = Textures(name + "Paint", 8); v.tyreTextures = Textures(name + "Tyre", 8);
            v.bodyRenderers = new[] { body }; v.tyreRenderers = new[] { tyres };
        });
        return car;
    }

    static void Garage()
    {
        Common();
        // The turntable at z 5 is the parent of all twelve cars and carries the AudioSource and
        // VehicleDisplayRotation.
        var turntable = Obj("Garage", null, 0, 0, 5);
        Add<AudioSource>(turntable);
        var features = Obj("FeaturesGroup");
        var alertGroup = Obj("AlertGroup");
        // The alert's rect, 262..762 by 234..534, is centred on 512,384, the middle of a 1024x768
        // layout; the Lock rect (462..562 by 334..434) is centred on the same point.
        Add<StaticAlertGUI>(GuiTexture("Alert", 262, 234, 500, 300, alertGroup.transform).gameObject, a => a.alertTextures = Textures("alert", 6));
        var label = Obj("Label");
        Add<GUIText>(label);
        Add<VehicleDisplayRotation>(turntable, g =>
        {
            g.currentlyDisplayedCar = 1;
            g.currentColour = 1;
            g.currentTyre = 1;
            // Range(1, 6) makes Car1..Car6 at indices 0..5, and the reflection array is built the
            // same way, so index i of each array holds the same car.
            g.vehiclesArray = Enumerable.Range(1, 6).Select(i => Car("Car" + i, turntable.transform, false).transform).ToArray();
            g.vehiclesReflectonArray = Enumerable.Range(1, 6).Select(i => Car("Car" + i + "Reflection", turntable.transform, true).transform).ToArray();
            g.frameRight = GuiTexture("FrameRight", 0, 0, 512, 768);
            // FrameLeft spans x -512..0, wholly left of the layout, while FrameRight spans 0..512.
            g.frameLeft = GuiTexture("FrameLeft", -512, 0, 512, 768);
            g.closeSound = Clip("close"); g.cashSound = Clip("cash"); g.tickSound = Clip("tick");
            g.labelPrefab = Prefab(label);
            g.speedBar = GuiTexture("SpeedBar", 100, 200, 200, 16, features.transform);
            g.handlingBar = GuiTexture("HandlingBar", 100, 160, 200, 16, features.transform);
            g.breakBar = GuiTexture("BrakeBar", 100, 120, 200, 16, features.transform);
            // Each max line is 2 px wide and 24 tall and starts 4 px under its bar, so it stands 4
            // px past the 16-px bar on both sides (196..220 against 200..216).
            g.speedMaxLine = GuiTexture("SpeedMaxLine", 100, 196, 2, 24, features.transform);
            g.handlingMaxLine = GuiTexture("HandlingMaxLine", 100, 156, 2, 24, features.transform);
            g.breakMaxLine = GuiTexture("BrakeMaxLine", 100, 116, 2, 24, features.transform);
            g.cashGui = GuiTexture("CashIcon", 900, 720, 32, 32);
            g.featuresGroup = features.transform;
            g.lockGroup = GuiTexture("Lock", 462, 334, 100, 100).transform;
            g.alertGroup = alertGroup.transform;
            g.buyButton = GuiTexture("BuyButton", 420, 260, 120, 50, alertGroup.transform);
            g.getcoinsButton = GuiTexture("GetCoinsButton", 560, 260, 120, 50, alertGroup.transform);
            g.hideBg = GuiTexture("HideBg", 0, 0, 1024, 768).transform;
            g.colourBorder = GuiTexture("ColourBorder", 0, 0, 64, 64, features.transform);
            g.tyreBorder = GuiTexture("TyreBorder", 0, 0, 64, 64, features.transform);
        });
    }

    /// <summary>
    /// Builds the same two frames at the same rects as Garage, with the close sound, on an object
    /// that also carries the AudioSource.
    /// </summary>
    static void Options()
    {
        Common();
        var options = Obj("Options");
        Add<AudioSource>(options);
        Add<Options>(options, o =>
        {
            o.frameRight = GuiTexture("FrameRight", 0, 0, 512, 768);
            o.frameLeft = GuiTexture("FrameLeft", -512, 0, 512, 768);
            o.closeSound = Clip("close");
        });
    }
}
