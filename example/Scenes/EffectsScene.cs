// "Effects": the scripts whose job is motion or a per-frame look and that no menu or game scene
// holds, each on its own named object.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Builds the Effects scene: each script gets its own named object, so commands that look
    /// objects up by name reach each one, and most sit at a different x along one row.
    /// </summary>
    static void Effects()
    {
        Add<Camera>(Obj("Main Camera", null, 0, 3, -10));
        Add<DisplayPlane1>(Obj("DisplayPlane1"));
        Add<ScaleInOut>(Obj("ScaleInOut", null, 2, 0, 0));
        Add<MoveUpDown>(Obj("MoveUpDown", null, 4, 0, 0));
        var wobble = Obj("WobbleEffect", null, 6, 0, 0);
        // The wobble scripts each get a Renderer on the same object, added before the script.
        Add<Renderer>(wobble);
        Add<WobbleEffect>(wobble);
        var wobbleReal = Obj("WobbleEffectReal", null, 8, 0, 0);
        Add<Renderer>(wobbleReal);
        // Fields are set through the callback given to Add.
        Add<WobbleEffectReal>(wobbleReal, w => { w.dur = 0.5f; w.wobbleAmount = 0.1f; });
        Add<RotationJerk>(Obj("RotationJerk", null, 10, 0, 0));
        Add<AkMaskEffect>(Ui("AkMaskEffect", 512, 600, 120, 40), m => { m.shineDelay = 1; m.shineDuration = 0.8f; m.shineAreaWidth = 300; });
        Add<RotateContinuosBy>(Obj("RotateContinuosBy", null, 12, 0, 0), r => r.rotationAmount = new Vector3(0, 2, 0));
        Add<RotateLaser222>(Obj("RotateLaser222", null, 0, 5, 0));
        Add<MoveOpponent>(Obj("MoveOpponent", null, 0, 0, 20), m =>
        {
            m.minX = -2.2f; m.maxX = 2.2f; m.minZ = 10; m.maxZ = 30; m.minZVar = -5; m.maxZVar = 5;
        });
        Add<TreesLookAtCamera>(Obj("Tree", null, 5, 0, 10));
        var target = Obj("FollowTarget", null, 0, 1, 0);
        Add<SmoothFollow>(Obj("SmoothFollow", null, 0, 5, -10), f => f.target = target.transform);
        Add<SmoothFollowCopy>(Obj("SmoothFollowCopy", null, 0, 5, -10), f => { f.target = target.transform; f.distance = 8; });
        Add<SmoothFollowPlayer>(Obj("SmoothFollowPlayer", null, 0, 5, -10));
        // SmoothFollowPlayer's target is static, so it is assigned on the class rather than
        // through a callback, and it points at the same FollowTarget the two other followers use.
        SmoothFollowPlayer.target = target.transform;
        Add<TesterScript>(Obj("TesterScript", null, 0, 0, 5));
        Add<VehicleBase>(Obj("VehicleBase", null, 0, 0, 3));
        var rider = Obj("Animation", null, -2, 0, 0);
        // The game has its own script named Animation, so Unity's component is written in full;
        // each of these three objects gets Unity's Animation before the game's script.
        Add<UnityEngine.Animation>(rider);
        Add<Animation>(rider);
        var clip = Obj("AnimationBehaviour", null, -4, 0, 0);
        Add<UnityEngine.Animation>(clip);
        Add<AnimationBehaviour>(clip);
        var leaning = Obj("AnimationPlaying", null, -6, 0, 0);
        Add<UnityEngine.Animation>(leaning);
        Add<AnimationPlaying>(leaning);
        var particles = Obj("ParticleBehaviour", null, -8, 0, 0);
        Add<ParticleSystem>(particles);
        Add<ParticleBehaviour>(particles);
        var paused = Obj("iTweenPauseBehaviour", null, -10, 0, 0);
        // This object carries ScaleInOut as well as the pause behaviour.
        Add<ScaleInOut>(paused);
        Add<iTweenPauseBehaviour>(paused);
        Add<ControlsTouchesMoved>(Obj("ControlsTouchesMoved", null, 14, 0, 0));
        Add<MaterialManager>(Obj("MaterialManager"), m =>
        {
            // Each material gets a name so show lists it recognisably.
            m.treeMaterial = new Material { name = "tree" };
            m.fireMaterial = new Material { name = "fire" };
            m.transparentMaterial = new[] { new Material { name = "transparent" } };
        });
    }
}
