// "ScrollTest": the scrolling list of 31 pallets; "JSUseExample": the play-services example with
// the plugin's receiver on its object.
using UnityEngine;

public static partial class Scenes
{
    static void ScrollTest()
    {
        // Laid out for 480x320 and scaled to the screen.
        var list = GuiTexture("ScrollTest", 0, 0, 200, 320);
        Add<ScrollTest>(list.gameObject, s =>
        {
            s.background = GuiTexture("ScrollBackground", 0, 0, 200, 320, list.transform);
            s.palletTexture = Tex("pallet"); s.photoTexture = Tex("photo"); s.labelFont = new Font();
        });
    }

    static void JSUseExample()
    {
        var example = Obj("JSUseExample");
        Add<JSUseExample>(example);
        Add<PlayServicesPlugin>(example);
    }
}
