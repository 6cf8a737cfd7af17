/*
 * Maps the native GUI codes onto the VtapiClr callback enums and wraps events for its callbacks.
 * CallbackData copies the event's message and forwards data reads and cancel requests to the
 * wrapped Event. ContextEvent keeps each handler together with its subscriber's
 * SynchronizationContext.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using NativeInfra;

namespace VtapiClr
{
    public enum CallbackType : uint
    {
        VerificationStarted = GuiCode.VerificationStarted,
        RequireMoreSamples = GuiCode.RequireMoreSamples,
        SwipeInProgress = GuiCode.SwipeInProgress,
        PassIncomplete = GuiCode.PassIncomplete,
        QualityFailed = GuiCode.QualityFailed,
        GuiStateClean = GuiCode.GuiStateClean,
        VerificationBusy = GuiCode.VerificationBusy,
        PassGood = GuiCode.PassGood,
        PassPoor = GuiCode.PassPoor,
        UserNotRecognised = GuiCode.UserNotRecognised,
        BIO_API_OperationStarted = GuiCode.OperationStarted,
        BIO_API_CaptureLedsOff = GuiCode.CaptureLedsOff,
        BIO_API_CaptureLedsOn = GuiCode.CaptureLedsOn,
        BIO_API_ModuleLoading = GuiCode.ModuleLoading,
        BIO_API_CaptureShowImage = GuiCode.CaptureShowImage,
        BIO_API_CaptureFingerExists = GuiCode.CaptureFingerExists
    }

    public enum CallbackDataType : uint
    {
        PropertyModuleId = GuiCode.DataModuleId,
        BIO_API_ProgressBarPercent = GuiCode.DataProgressPercent
    }

    public delegate void GuiEventDelegate(CallbackData pCallbackData);

    public delegate void UserReadyDelegate(User user);

    public class CallbackData
    {
        internal CallbackData(LandeLix.Event evnt)
        {
            mEvent = evnt;
            mdwMessage = evnt.Message;
        }

        public uint mdwMessage;

        /// <summary>The datum as a boxed int, or null when the event lacks it.</summary>
        public object GetCallbackData(CallbackDataType type)
        {
            // The enum value is passed on as the raw type code to Event.GetData.
            return mEvent.GetData((uint)type);
        }

        /// <summary>Cancels the capture that raised the event.</summary>
        public void SetCancelRequest()
        {
            mEvent.SetCancelRequest();
        }

        LandeLix.Event mEvent;
    }

    /// <summary>
    /// Handlers with the SynchronizationContext that was current when each subscribed. Raising
    /// calls each handler synchronously on its context, or directly when it had none.
    /// </summary>
    internal class ContextEvent<T> where T : Delegate
    {
        readonly List<KeyValuePair<T, SynchronizationContext>> mHandlers = new List<KeyValuePair<T, SynchronizationContext>>();

        public int Add(T handler)
        {
            lock (mHandlers)
            {
                // SynchronizationContext.Current is captured on the subscribing thread, and a
                // thread without one stores null. The new count is returned, so 1 means the first
                // handler.
                mHandlers.Add(new KeyValuePair<T, SynchronizationContext>(handler, SynchronizationContext.Current));
                return mHandlers.Count;
            }
        }

        /// <summary>Removes the handler once; gives the number left, or -1 when it was not there.</summary>
        public int Remove(T handler)
        {
            lock (mHandlers)
            {
                // Searching from the end removes the most recent subscription of a handler added
                // twice. Delegate Equals compares target and method, so an equal new delegate
                // instance also matches.
                int index = mHandlers.FindLastIndex(h => h.Key.Equals(handler));
                if (index < 0)
                    return -1;
                mHandlers.RemoveAt(index);
                return mHandlers.Count;
            }
        }

        public void Raise(Action<T> call)
        {
            KeyValuePair<T, SynchronizationContext>[] handlers;
            // Handlers are copied under the lock and called outside it, so a handler may subscribe
            // or unsubscribe during Raise without changing this pass.
            lock (mHandlers)
                handlers = mHandlers.ToArray();
            foreach (KeyValuePair<T, SynchronizationContext> handler in handlers)
            {
                // A handler without a context runs on the raising thread. Send runs the call on
                // the subscriber's context and blocks Raise until it returns, so handlers run one
                // after another in subscription order.
                if (handler.Value == null)
                    call(handler.Key);
                else
                    handler.Value.Send(delegate { call(handler.Key); }, null);
            }
        }
    }
}
