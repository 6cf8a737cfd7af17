// Stand-in for the fingerprint sensor and the service's capture operations. Sensor.Present
// queues a swipe; a capture takes the next one from the queue. A template is the bytes of the
// first good swipe of an enrollment, and a swipe matches a template when the bytes are equal. An
// empty swipe is a poor pass. While a capture runs, the GUI events go to the caller's sink.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace NativeInfra
{
    /// <summary>The GUI event codes the service raises.</summary>
    public static class GuiCode
    {
        public const uint VerificationStarted = 1, RequireMoreSamples = 2, SwipeInProgress = 3, PassIncomplete = 4,
            QualityFailed = 5, GuiStateClean = 6, VerificationBusy = 7, PassGood = 8, PassPoor = 9, UserNotRecognised = 10,
            OperationStarted = 20, CaptureLedsOff = 21, CaptureLedsOn = 22, ModuleLoading = 23, CaptureShowImage = 24,
            CaptureFingerExists = 25;

        /// <summary>Data types an event may carry.</summary>
        public const uint DataModuleId = 1, DataProgressPercent = 2;
    }

    public class GuiEvent
    {
        public GuiEvent(uint message, Worker source)
        {
            Message = message;
            Source = source;
        }

        public readonly uint Message;
        public readonly Worker Source;
        public readonly Dictionary<uint, int> Data = new Dictionary<uint, int>();
    }

    /// <summary>A native worker thread that can be cancelled.</summary>
    public class Worker
    {
        readonly CancellationTokenSource mCancel = new CancellationTokenSource();
        readonly Thread mThread;

        public Worker(Action<Worker> body)
        {
            mThread = new Thread(() => body(this)) { IsBackground = true };
        }

        public CancellationToken Token => mCancel.Token;

        public void Start() => mThread.Start();

        public void Cancel() => mCancel.Cancel();

        public bool IsAlive => mThread.IsAlive;
    }

    public static class Sensor
    {
        public const int EnrollSwipes = 3;

        static readonly BlockingCollection<byte[]> sSwipes = new BlockingCollection<byte[]>();

        /// <summary>Queues one swipe on the sensor.</summary>
        public static void Present(byte[] sample)
        {
            sSwipes.Add(sample);
        }

        /// <summary>
        /// Takes the next swipe. While the sensor waits for it, its LEDs are on, and it reports
        /// that every second, so a handler can cancel the capture from one of those events.
        /// </summary>
        public static byte[] Capture(Worker worker, Action<GuiEvent> sink)
        {
            Service.Instance.RequireDevice();
            try
            {
                byte[] sample;
                do
                {
                    sink(new GuiEvent(GuiCode.CaptureLedsOn, worker));
                }
                while (!sSwipes.TryTake(out sample, 1000, worker.Token));
                return sample;
            }
            catch (OperationCanceledException)
            {
                throw new InfraException(Errors.Cancelled, "The capture was cancelled.");
            }
            finally
            {
                sink(new GuiEvent(GuiCode.CaptureLedsOff, worker));
            }
        }

        /// <summary>Enrolls a finger from EnrollSwipes equal good swipes and gives its template.</summary>
        public static byte[] Enroll(Worker worker, Action<GuiEvent> sink)
        {
            sink(new GuiEvent(GuiCode.OperationStarted, worker));
            byte[] template = null;
            for (int good = 0; good < EnrollSwipes;)
            {
                byte[] sample = Capture(worker, sink);
                if (sample.Length == 0 || (template != null && !sample.AsSpan().SequenceEqual(template)))
                {
                    sink(new GuiEvent(GuiCode.PassPoor, worker));
                    continue;
                }
                if (template == null && Service.Instance.Identify(sample) != null)
                {
                    sink(new GuiEvent(GuiCode.CaptureFingerExists, worker));
                    continue;
                }
                template = sample;
                GuiEvent passGood = new GuiEvent(GuiCode.PassGood, worker);
                passGood.Data[GuiCode.DataProgressPercent] = ++good * 100 / EnrollSwipes;
                sink(passGood);
            }
            return template;
        }

        /// <summary>
        /// Takes swipes until one matches: matcher gives the match, or null. A swipe that matches
        /// nothing raises UserNotRecognised with the sensor's module id.
        /// </summary>
        public static T Match<T>(Worker worker, Action<GuiEvent> sink, Func<byte[], T> matcher) where T : class
        {
            sink(new GuiEvent(GuiCode.VerificationStarted, worker));
            for (;;)
            {
                byte[] sample = Capture(worker, sink);
                sink(new GuiEvent(GuiCode.VerificationBusy, worker));
                if (sample.Length == 0)
                {
                    sink(new GuiEvent(GuiCode.PassPoor, worker));
                    continue;
                }
                sink(new GuiEvent(GuiCode.PassGood, worker));
                T match = matcher(sample);
                if (match != null)
                    return match;
                GuiEvent notRecognised = new GuiEvent(GuiCode.UserNotRecognised, worker);
                notRecognised.Data[GuiCode.DataModuleId] = (int)Service.Instance.RequireDevice().ModuleId;
                sink(notRecognised);
            }
        }

        /// <summary>The tutorial: good or poor passes until cancelled.</summary>
        public static void Tutorial(Worker worker, Action<GuiEvent> sink)
        {
            sink(new GuiEvent(GuiCode.OperationStarted, worker));
            for (;;)
                sink(new GuiEvent(Capture(worker, sink).Length == 0 ? GuiCode.PassPoor : GuiCode.PassGood, worker));
        }
    }
}
