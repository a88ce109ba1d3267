using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace SolreZo.Tests
{
    /// <summary>
    /// Two linked pseudo-terminals made by socat: what is written to one end is read on the other.
    /// </summary>
    public sealed class VirtualSerialPair : IDisposable
    {
        public readonly string PortA;
        public readonly string PortB;
        private readonly Process socat;

        public VirtualSerialPair()
        {
            string stem = Path.Combine(Path.GetTempPath(), "ttySolreZo" + Guid.NewGuid().ToString("N"));
            PortA = stem + "A";
            PortB = stem + "B";
            socat = Process.Start("socat", $"pty,raw,echo=0,link={PortA} pty,raw,echo=0,link={PortB}");
            for (int i = 0; i < 100 && !(File.Exists(PortA) && File.Exists(PortB)); i++)
                Thread.Sleep(50);
        }

        public void Dispose()
        {
            socat.Kill();
            socat.WaitForExit();
            File.Delete(PortA);
            File.Delete(PortB);
        }
    }
}
