// Stand-in for the driver's acquisition engine: a thread per camera makes raw frames and processed
// images from the camera's settings, queues them in FIFOs and bursts, and appends chunk data.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

namespace CDalraVex
{
    internal partial class Session
    {
        public Thread AcqThread;
        public volatile bool AcqRunning;
        /// <summary>Index 0 holds processed images, 1 raw frames.</summary>
        public readonly Queue<IntPtr>[] Fifo = { new Queue<IntPtr>(), new Queue<IntPtr>() };
        public readonly List<IntPtr>[] Burst = { new List<IntPtr>(), new List<IntPtr>() };
        public readonly uint[] BurstSize = new uint[2];
        public uint FrameNo, LineNo;
        public readonly long[] FpsStart = new long[2];
        public readonly int[] FpsCount = new int[2];
        public long LastProcessed;
    }

    /// <summary>A frame queue: its size is the number of frames allocated; the frames wait in the session.</summary>
    public unsafe partial struct BufferFifo { public uint Size; }

    /// <summary>Chunk data as it follows a frame: this header, then LineCount lines.</summary>
    public unsafe partial struct ChunkData
    {
        public uint Fields, FrameNumber, EncoderPosition, InputStatus, SequencerPage;
        public int LineCount;
        public ulong TimeStamp;

        public partial struct Line { public uint Number, EncoderPosition, InputStatus; }

        public static ChunkData* Copy(ChunkData* c)
        {
            int size = sizeof(ChunkData) + c->LineCount * sizeof(Line);
            ChunkData* p = (ChunkData*)Marshal.AllocHGlobal(size);
            Buffer.MemoryCopy(c, p, size, size);
            return p;
        }

        public static Line* GetLine(ChunkData* c, int i)
        {
            Line* l = Native.New<Line>();
            *l = ((Line*)(c + 1))[i];
            return l;
        }
    }

    public unsafe partial struct LiraCamera
    {
        public BufferFifo ImageFifo, RawFifo;
        public int Flip, Rotate, BitmapColorCoding, BitmapLineOrder;
        public bool AutoBitmapColorCoding, EnableImageThread, EnableChunkData;
        public uint NumOfImageConversionThreads, ImageTimeout, ChunkFields, AcquiredFrames;
        public double MaxProcessedFPS;
        public float AcquiredFPS, ProcessedFPS;

        partial void PowerOnAcquisition()
        {
            ImageFifo.Size = RawFifo.Size = 8;
            Flip = Rotate = BitmapLineOrder = 0;
            BitmapColorCoding = Model.Color ? 14 : 0;
            AutoBitmapColorCoding = EnableChunkData = false;
            EnableImageThread = true;
            NumOfImageConversionThreads = 1;
            ImageTimeout = 1000;
            MaxProcessedFPS = 0;
            ChunkFields = 3;
        }

        partial void OnClose()
        {
            StopAcquisition();
            Session s = S;
            lock (s) s.LastImage = null;
        }

        public static int Bpp(int coding)
        {
            return coding == 15 ? 4 : coding == 4 || coding == 14 ? 3 : coding == 5 || coding == 10 ? 2 : 1;
        }

        private int ImageCoding() { return AutoBitmapColorCoding ? (Model.Color ? 14 : 0) : BitmapColorCoding; }

        private int ChunkLines() { return (ChunkFields & 0xF00) != 0 ? ImageSizeY : 0; }

        public int SetBitmapColorCoding(int coding)
        {
            if (coding != 0 && coding != 4 && coding != 14 && coding != 15)
                return Status.Fail(Status.Error, "Images cannot be made in colour coding " + coding + ".");
            BitmapColorCoding = coding;
            return Status.Ok;
        }

        public int[] GetAvailableChunkDataFields()
        {
            return IsOpen() ? new[] { 0, 1, 2, 3, 4, 6, 8, 9, 10, 11 } : new int[0];
        }

        /// <summary>Bytes of a processed image (0), of one with its chunk data (1), of a raw frame (2).</summary>
        public uint FrameLength(int kind)
        {
            uint pixels = (uint)(ImageSizeX * ImageSizeY);
            if (kind == 2) return pixels * (uint)Bpp(ColorCoding);
            return pixels * (uint)Bpp(ImageCoding()) + (uint)(kind == 1 && EnableChunkData ? sizeof(ChunkData) + ChunkLines() * sizeof(ChunkData.Line) : 0);
        }

        public bool Acquiring() { return S.AcqRunning; }

        public int StartAcquisition()
        {
            Session s = S;
            if (s.Device == null) return Status.Fail(Status.Error, "No camera is open.");
            if (!s.Device.SuperSpeed) return Status.Fail(Status.LowSpeed, "Camera " + s.Device.Serial + " is not on a SuperSpeed link.");
            if (ImageFifo.Size == 0 || RawFifo.Size == 0) return Status.Fail(Status.AcqThread, "No frame buffers are allocated.");
            if (s.AcqRunning) return Status.Ok;
            FlushFrames(s);
            while (s.TriggerSignal.Wait(0)) { }
            s.FpsCount[0] = s.FpsCount[1] = 0;
            s.AcqRunning = true;
            LiraCamera* p = Self;
            s.AcqThread = new Thread(() => p->AcquisitionLoop(s)) { IsBackground = true };
            Native.Raise(AcquisitionStarted);
            s.AcqThread.Start();
            return Status.Ok;
        }

        public void StopAcquisition()
        {
            Session s = S;
            if (!s.AcqRunning) return;
            s.AcqRunning = false;
            lock (s) Monitor.PulseAll(s);
            if (s.AcqThread != Thread.CurrentThread) s.AcqThread.Join();
            FlushFrames(s);
            AcquiredFPS = ProcessedFPS = 0;
            Native.Raise(AcquisitionStopped);
        }

        private static void FlushFrames(Session s)
        {
            lock (s)
                for (int k = 0; k < 2; k++)
                {
                    foreach (IntPtr b in s.Fifo[k]) NativeModule.delete((void*)b);
                    foreach (IntPtr b in s.Burst[k]) NativeModule.delete((void*)b);
                    s.Fifo[k].Clear();
                    s.Burst[k].Clear();
                    s.BurstSize[k] = 0;
                }
        }

        private void AcquisitionLoop(Session s)
        {
            long next = Stopwatch.GetTimestamp(), now;
            while (s.AcqRunning && s.AcqThread == Thread.CurrentThread)
            {
                if (SoftwareSource())
                {
                    if (!s.TriggerSignal.Wait(20)) continue;
                }
                else
                {
                    double period = Model.LineScan ? ImageSizeY * LinePeriod / 1e6 : 1 / FrameRate;
                    next = Math.Max(next, Stopwatch.GetTimestamp()) + (long)(period * Stopwatch.Frequency);
                    while (s.AcqRunning && (now = Stopwatch.GetTimestamp()) < next)
                        lock (s) if (s.AcqRunning) Monitor.Wait(s, (int)((next - now) * 1000 / Stopwatch.Frequency) + 1);
                    if (!s.AcqRunning) break;
                }
                MakeFrame(s);
            }
        }

        private void MakeFrame(Session s)
        {
            int w = ImageSizeX, h = ImageSizeY, cc = ColorCoding, bpp = Bpp(cc);
            uint n = ++s.FrameNo;
            byte[] level = { Level(0), Level(1), Level(2) };
            bool pattern = PatternGen.Enabled;
            byte[] raw = new byte[w * h * bpp];
            for (int y = 0, i = 0; y < h; y++)
                for (int x = 0; x < w; x++, i += bpp)
                    if (pattern) raw[i] = raw[i + bpp - 1] = raw[i + bpp / 2] = (byte)(x + y + n);
                    else if (bpp == 3) { raw[i] = level[0]; raw[i + 1] = level[1]; raw[i + 2] = level[2]; }
                    else raw[i + bpp - 1] = level[cc == 9 || cc == 10 ? (x & 1) + (y & 1) : 1];
            byte[] chunk = EnableChunkData ? MakeChunk(s, n) : null;
            AcquiredFrames++;
            CountFps(s, 1, ref AcquiredFPS);
            BufferPtr* frame = BufferPtr.Make(raw, (ushort)w, (ushort)h, cc, 0, chunk, n);

            long t = Stopwatch.GetTimestamp();
            if (MaxProcessedFPS > 0 && t - s.LastProcessed < Stopwatch.Frequency / MaxProcessedFPS)
            {
                QueueFrame(s, 1, frame, RawFrameAcquired);
                return;
            }
            s.LastProcessed = t;
            int bc = ImageCoding(), ob = Bpp(bc), rot = Rotate, flip = Flip, order = BitmapLineOrder;
            int ow = rot % 2 == 1 ? h : w, oh = rot % 2 == 1 ? w : h;
            byte[] img = new byte[w * h * ob];
            for (int v = 0; v < oh; v++)
                for (int u = 0; u < ow; u++)
                {
                    int x = rot == 1 ? v : rot == 2 ? w - 1 - u : rot == 3 ? w - 1 - v : u;
                    int y = rot == 1 ? h - 1 - u : rot == 2 ? h - 1 - v : rot == 3 ? u : v;
                    if ((flip & 1) != 0) x = w - 1 - x;
                    if ((flip & 2) != 0) y = h - 1 - y;
                    int i = ((order == 1 ? oh - 1 - v : v) * ow + u) * ob;
                    byte r = level[0], g = level[1], b = level[2];
                    if (pattern) r = g = b = (byte)(x + y + n);
                    if (ob == 1) img[i] = (byte)((r + 2 * g + b) / 4);
                    else
                    {
                        img[i] = bc == 4 ? r : b;
                        img[i + 1] = g;
                        img[i + 2] = bc == 4 ? b : r;
                        if (ob == 4) img[i + 3] = 255;
                    }
                }
            lock (s)
            {
                s.LastImage = img;
                s.LastCoding = bc;
                s.LastLineOrder = order;
                s.LastWidth = (ushort)ow;
                s.LastHeight = (ushort)oh;
            }
            // Queued once the newest image is kept, so that a lost raw frame already shows this one.
            QueueFrame(s, 1, frame, RawFrameAcquired);
            CountFps(s, 0, ref ProcessedFPS);
            QueueFrame(s, 0, BufferPtr.Make(img, (ushort)ow, (ushort)oh, bc, order, chunk, n), FrameAcquired);
        }

        private byte[] MakeChunk(Session s, uint n)
        {
            uint f = ChunkFields, input = 0, pos = Encoder.CurrentPosition;
            for (int i = 0; i < PIOPortCount; i++)
                if (PIOPorts[i].Value) input |= 1u << i;
            uint On(int field, uint value) => (f >> field & 1) != 0 ? value : 0;
            int lines = ChunkLines();
            byte[] a = new byte[sizeof(ChunkData) + lines * sizeof(ChunkData.Line)];
            fixed (byte* p = a)
            {
                ChunkData* c = (ChunkData*)p;
                c->Fields = f;
                c->FrameNumber = On(0, n);
                c->TimeStamp = On(1, 1) * (ulong)(s.Clock.Elapsed.Ticks / 10);
                c->EncoderPosition = On(3, pos) | On(2, pos & 0xFFFF);
                c->InputStatus = On(4, input);
                c->SequencerPage = On(6, (uint)Sequencer.Page);
                c->LineCount = lines;
                ChunkData.Line* l = (ChunkData.Line*)(c + 1);
                for (int y = 0; y < lines; y++)
                {
                    l[y].Number = On(8, s.LineNo++);
                    l[y].EncoderPosition = On(10, pos) | On(9, pos & 0xFFFF);
                    l[y].InputStatus = On(11, input);
                }
            }
            return a;
        }

        private static void CountFps(Session s, int k, ref float fps)
        {
            long now = Stopwatch.GetTimestamp();
            if (s.FpsCount[k] > 0) fps = (float)(s.FpsCount[k] * (double)Stopwatch.Frequency / (now - s.FpsStart[k]));
            if (s.FpsCount[k] == 0 || now - s.FpsStart[k] > Stopwatch.Frequency)
            {
                s.FpsStart[k] = now;
                s.FpsCount[k] = 0;
            }
            s.FpsCount[k]++;
        }

        /// <summary>Keeps a frame for a burst, or queues it; with the queue full it is lost.</summary>
        private void QueueFrame(Session s, int k, BufferPtr* b, void* acquired)
        {
            bool lost = false;
            lock (s)
            {
                if (s.Burst[k].Count < s.BurstSize[k]) s.Burst[k].Add((IntPtr)b);
                else if (s.Fifo[k].Count < (k == 0 ? ImageFifo.Size : RawFifo.Size)) s.Fifo[k].Enqueue((IntPtr)b);
                else lost = true;
                Monitor.PulseAll(s);
            }
            if (lost) NativeModule.delete(b);
            Native.Raise(lost ? FrameLost : acquired);
        }

        /// <summary>The oldest queued image (k 0) or raw frame (k 1); sync waits up to ImageTimeout ms.</summary>
        public BufferPtr* GetFrame(int k, bool sync)
        {
            Session s = S;
            int end = Environment.TickCount + (int)ImageTimeout, left;
            lock (s)
            {
                while (s.Fifo[k].Count == 0 && sync && s.AcqRunning && (left = end - Environment.TickCount) > 0)
                    Monitor.Wait(s, left);
                return s.Fifo[k].Count == 0 ? null : (BufferPtr*)s.Fifo[k].Dequeue();
            }
        }

        public void PrepareBurst(int k, uint n)
        {
            Session s = S;
            lock (s)
            {
                foreach (IntPtr b in s.Burst[k]) NativeModule.delete((void*)b);
                s.Burst[k].Clear();
                s.BurstSize[k] = n;
            }
        }

        /// <summary>Waits for the burst's frames; null once acquisition stops.</summary>
        public IntPtr[] GetBurst(int k)
        {
            Session s = S;
            lock (s)
            {
                while (s.AcqRunning && s.Burst[k].Count < s.BurstSize[k]) Monitor.Wait(s);
                if (!s.AcqRunning) return null;
                IntPtr[] r = s.Burst[k].ToArray();
                s.Burst[k].Clear();
                s.BurstSize[k] = 0;
                return r;
            }
        }
    }
}
