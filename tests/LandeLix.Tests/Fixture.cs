/*
 * Gives each test a clean start: the constructor deletes every user through the client and puts a
 * new SensorDevice on the shared service. Tests in the assembly run one at a time because they all
 * share Service.Instance and Sensor. EventLog records callback codes and data from other threads
 * and lets a test block until a given code arrives.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using NativeInfra;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LandeLix.Tests
{
    /// <summary>Starts each test on an empty service with a fresh sensor.</summary>
    public abstract class ServiceTest
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so this client and the reset in the
        /// constructor are per test.
        /// </summary>
        protected readonly VtapiClr.BioFrame Vtapi = new VtapiClr.BioFrame();

        protected ServiceTest()
        {
            Vtapi.DeleteAllUsers(true);
            Service.Instance.Device = new SensorDevice();
        }

        protected static byte[] Swipe(params byte[] bytes) => bytes;

        /// <summary>Enrolls the current user and one finger from swipes of the given bytes.</summary>
        protected VtapiClr.User EnrollFinger(int finger, byte[] template)
        {
            VtapiClr.User user = Vtapi.EnrollUser();
            // Presents the same bytes once for each required enrollment swipe, then AddFinger
            // completes the finger.
            for (int i = 0; i < Sensor.EnrollSwipes; i++)
                Sensor.Present(template);
            user.AddFinger(finger);
            return user;
        }

        /// <summary>
        /// The unboxing cast throws unless the exception holds a uint under ERRCODE.
        /// </summary>
        protected static uint ErrorCode(Exception ex) => (uint)ex.Data["ERRCODE"];

        /// <summary>Collects the events' codes, thread-safe.</summary>
        protected sealed class EventLog
        {
            readonly List<uint> mCodes = new List<uint>();
            readonly List<object> mData = new List<object>();

            public void Add(VtapiClr.CallbackData data, VtapiClr.CallbackDataType type)
            {
                // One lock on mCodes guards both lists, so Data[i] always belongs to Codes[i].
                lock (mCodes)
                {
                    mCodes.Add(data.mdwMessage);
                    mData.Add(data.GetCallbackData(type));
                    Monitor.PulseAll(mCodes);
                }
            }

            /// <summary>
            /// Returns copies made under the lock, so callers can iterate while events keep
            /// arriving.
            /// </summary>
            public List<uint> Codes { get { lock (mCodes) return new List<uint>(mCodes); } }
            public List<object> Data { get { lock (mCodes) return new List<object>(mData); } }

            public void WaitFor(VtapiClr.CallbackType code)
            {
                // Monitor.Wait releases the lock while waiting; each pulse rechecks the list, and
                // a 5000 ms wait with no pulse fails the test.
                lock (mCodes)
                    while (!mCodes.Contains((uint)code))
                        Assert.True(Monitor.Wait(mCodes, 5000), "no event " + code);
            }
        }
    }
}
