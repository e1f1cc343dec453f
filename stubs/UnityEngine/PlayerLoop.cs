// Stand-in for the Unity engine (UnityEngine assembly): the player loop. The engine calls it every
// frame; here the start program and the tests call PlayerLoop.RunFrame() to advance one frame.
using System.Diagnostics;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static double lastFrameSeconds;
        static float fixedAccumulator;

        /// <summary>Advances one frame by the real time passed since the previous frame (at most
        /// Time.maximumDeltaTime, as the engine clamps a long frame; realtimeSinceStartup still
        /// counts all of it).</summary>
        public static void RunFrame()
        {
            double now = clock.Elapsed.TotalSeconds;
            float dt = (float)(now - lastFrameSeconds);
            lastFrameSeconds = now;
            float frame = System.Math.Min(dt, Time.maximumDeltaTime);
            if (dt > frame) Time.realtimeSinceStartup += dt - frame;
            RunFrame(frame);
        }

        /// <summary>Advances one frame of exactly deltaTime seconds (unscaled): Start for new scripts, FixedUpdate,
        /// Update, invokes and coroutines, LateUpdate, end-of-frame coroutines, then the due destroys.</summary>
        public static void RunFrame(float deltaTime)
        {
            if (deltaTime < 0f) deltaTime = 0f;
            Time.frameCount++;
            Time.unscaledDeltaTime = deltaTime;
            Time.unscaledTime += deltaTime;
            Time.realtimeSinceStartup += deltaTime;
            float scaled = deltaTime * Time.timeScale;
            Time.deltaTime = scaled;
            Time.time += scaled;

            RunStarts();

            fixedAccumulator += scaled;
            int steps = 0;
            while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f && steps < 10)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.fixedTime += Time.fixedDeltaTime;
                float frameDelta = Time.deltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                CallRunning("FixedUpdate");
                Time.deltaTime = frameDelta;
                Coroutines.Resume(Coroutine.Wait.FixedUpdate);
                steps++;
            }
            if (steps == 10) fixedAccumulator = 0f;

            CallRunning("Update");
            Invokes.Run();
            Coroutines.Resume(Coroutine.Wait.NextFrame);
            CallRunning("LateUpdate");
            Coroutines.Resume(Coroutine.Wait.EndOfFrame);
            Engine.ProcessDestroys();
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour mb in Engine.behaviours.ToArray())
            {
                if (mb.started || !mb.running || mb.destroyed) continue;
                mb.started = true;
                Engine.Call(mb, "Start");
            }
        }

        static void CallRunning(string message)
        {
            foreach (MonoBehaviour mb in Engine.behaviours.ToArray())
            {
                if (!mb.started || !mb.running || mb.destroyed) continue;
                Engine.Call(mb, message);
            }
        }
    }
}
