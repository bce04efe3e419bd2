// The native stand-in's own calls (stubs/native/GarnoRaEngine.c), for its callers, the example and
// the tests: they make every live recording engine report what is passed here, as the real engine
// does while a game runs. Strings are UTF-16, as the engine's.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace GarnoRa.StandIn
{
    public static class EngineStandIn
    {
        /// <summary>
        /// Names the stand-in's input file (its format is at the top of GarnoRaEngine.c).
        /// </summary>
        public static void UseInput(string path)
        {
            Environment.SetEnvironmentVariable("GARNORA_ENGINE_INPUT", path);
        }

        [DllImport("GarnoRaEngine", CharSet = CharSet.Unicode)]
        public static extern void EngineReportState(int state, int error, uint pid, string game, string exe, string engine, string encoder, int width, int height);

        [DllImport("GarnoRaEngine", CharSet = CharSet.Unicode)]
        public static extern void EngineReportStat(string stat);

        [DllImport("GarnoRaEngine", CharSet = CharSet.Unicode)]
        public static extern void EngineReportFile(string path, string game, string source, int duration, byte[] statId, uint[] markers, uint count, [MarshalAs(UnmanagedType.U1)] bool timelimitReached);

        [DllImport("GarnoRaEngine")]
        public static extern void EngineReportClipsProgress(ulong current, ulong total);

        [DllImport("GarnoRaEngine")]
        private static extern int EngineRequestCaptureParameters(byte[] json, byte[] reply, int size);

        /// <summary>
        /// The engine's request for capture parameters; the reply, or null when none came.
        /// </summary>
        public static string RequestCaptureParameters(string json)
        {
            byte[] reply = new byte[65536];
            int length = EngineRequestCaptureParameters(Encoding.UTF8.GetBytes(json + "\0"), reply, reply.Length);
            return length < 0 ? null : Encoding.UTF8.GetString(reply, 0, length);
        }
    }
}
