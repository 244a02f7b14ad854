/*
 * Button subclass that prints down, up, exit, enter and hold events, with hold printed on every
 * held frame; a click does nothing here.
 */
using UnityEngine;

public partial class ButtonResponsePause : ButtonListener
{

    public override void OnAwake()
    {

    }



    public override void OnUpdate()
    {

    }

    public override void OnButtonDown()
    {
        print("OnButtonDown");
    }

    public override void OnButtonUp()
    {
        print("OnButtonUp");
    }

    public override void OnButtonExit()
    {
        print("OnButtonExit");
    }

    public override void OnButtonEnter()
    {
        print("OnButtonEnter");
    }

    public override void OnButtonHold()
    {
        print("OnButtonHold");
    }
}
