/*
 * Runs scripted scenes through Scene.Printed, which returns the run's printed transcript and an
 * exit code. A call's result is printed after "=", and on-screen labels after "on screen:". A bad
 * step stops the run with code 1 and a single "play:" line.
 */
using UnityEngine.StandIn;
using Xunit;

namespace Talmenix.Tests
{
    /// <summary>What play prints of a run, and how it refuses a bad action.</summary>
    public class PlayTests
    {
        public PlayTests()
        {
            // Clears player state so each run starts empty.
            Player.Reset();
        }

        [Fact]
        public void PlayPrintsWhatACallReturnsAndTheLinesOnScreen()
        {
            // The first argument names the component type; the rest are steps run in order. A code
            // of 0 means every step succeeded.
            string shown = Scene.Printed(out int code, "Talmenix.Cube.WindowDebug", "call WindowDebug.WinDebug 你好", "call Calculator.Calc 加油，3乘4等于几", "frames 1");
            Assert.Equal(0, code);
            Assert.Contains("= 十二", shown);
            Assert.Contains("on screen: 你好", shown);

            // Vectors and event records are given as JSON arrays. The printed length 29 is the
            // same as when the track is built directly.
            shown = Scene.Printed(out code, "Waypoints", "set curve.points [{\"x\":0,\"y\":0,\"z\":0},{\"x\":30,\"y\":0,\"z\":0}]",
                "set Waypoints.events [{\"index\":3,\"eventName\":\"WPEvent_jump\"}]", "frames 1", "call Waypoints.EstimatedLength", "call Waypoints.GetEvent 3");
            Assert.Contains("= 29", shown);
            // An event with no data prints its eventData as null.
            Assert.Contains("= {index: 3, eventName: WPEvent_jump, eventData: null}", shown);
        }

        [Fact]
        public void PlayPrintsAnAgentsAnimatorValuesACamerasFieldOfViewAndASortingOrder()
        {
            // After three frames of the agent heading to (10,0,0), its animator must hold Speed
            // 3.5 and Direction 0.
            string shown = Scene.Printed(out int code, "NavMeshExtension.AgentAnimator", "make AgentAnimator Animator UnityEngine.AI.NavMeshAgent", "frames 1",
                "call NavMeshAgent.SetDestination 10,0,0", "frames 3");
            Assert.Contains("AgentAnimator animator Speed = 3.5", shown);
            Assert.Contains("AgentAnimator animator Direction = 0", shown);

            // Both cameras, found by name, end up with a field of view of 20 at the origin.
            shown = Scene.Printed(out code, "ScaleCameraFOV", "make \"Main Camera\" Camera", "make MaskCamera Camera", "frames 1");
            Assert.Contains("Main Camera pos (0.00, 0.00, 0.00) fov 20", shown);
            Assert.Contains("MaskCamera pos (0.00, 0.00, 0.00) fov 20", shown);

            shown = Scene.Printed(out code, "Talmenix.Brarevel.UIDepth", "make UIDepth/桌子 SpriteRenderer", "set UIDepth.Order 7", "set UIDepth.isUI false", "frames 1");
            Assert.Contains("桌子 pos (0.00, 0.00, 0.00) order 7", shown);
        }

        [Fact]
        public void ABadValueEndsTheRunWithOneLine()
        {
            // Assigning a behaviour type to the Animator's behaviours fails; the run prints one
            // line that names the failing step, and the code is 1.
            string shown = Scene.Printed(out int code, "bbb.v1.SoundManager", "make 兔子 Animator", "set 兔子.behaviours AnimatorSoundController");
            Assert.Equal(1, code);
            Assert.StartsWith("play: set 兔子.behaviours: ", shown);
            Assert.Single(shown.TrimEnd().Split('\n'));

            // A non-numeric font size also ends the run with code 1.
            Scene.Printed(out code, "PCScheduleCoinBox", "set coinText.fontSize big");
            Assert.Equal(1, code);
        }
    }
}
