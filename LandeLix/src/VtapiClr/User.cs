/*
 * Wraps one LandeLix.User for callers, converting finger lists to ArrayLists of ints and OTP
 * import parameters to a map keyed by id. AddFinger makes an enrollment that finishes through a
 * callback into a blocking call. While it runs, it hooks the BioFrame's GUI events and re-raises
 * each one to this object's OnGuiEvent handlers as CallbackData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using LandeLix.Otp;

namespace VtapiClr
{
    public class User
    {
        internal User(LandeLix.User user)
        {
            mUser = user;
        }

        /// <summary>Finger ids 0 to 9, boxed ints.</summary>
        public ArrayList ListFingers()
        {
            // Each element is cast to int, so callers get boxed Int32 values rather than the
            // LandeLix element type.
            return new ArrayList(mUser.Fingers.ConvertAll(f => (int)f));
        }

        public ArrayList ListPBAFingers()
        {
            return new ArrayList(mUser.PbaFingers.ConvertAll(f => (int)f));
        }

        public void DeleteUser()
        {
            mUser.Delete();
        }

        public string GetWindowsPassword()
        {
            return mUser.WindowsPassword;
        }

        public void SetWindowsPassword(string password)
        {
            mUser.WindowsPassword = password;
        }

        /// <summary>
        /// Handlers are kept in mGuiEvent. In this class they are raised only while AddFinger is
        /// running.
        /// </summary>
        public event GuiEventDelegate OnGuiEvent
        {
            add { mGuiEvent.Add(value); }
            remove { mGuiEvent.Remove(value); }
        }

        /// <summary>Enrolls the finger; blocks until it is enrolled, cancelled, or failed.</summary>
        public void AddFinger(int finger)
        {
            LandeLix.BioFrame bioFrame = LandeLix.BioFrame.GetBioFrame();
            Exception error = null;
            // Set by the finished callback, which may run on another thread. The error it reports
            // is captured in error and carried back to this thread.
            ManualResetEvent done = new ManualResetEvent(false);
            LandeLix.AddFingerFinishedDelegate finished = delegate(Exception ex)
            {
                error = ex;
                done.Set();
            };
            LandeLix.GuiEventDelegate gui = delegate(LandeLix.Event evnt)
            {
                mGuiEvent.Raise(h => h(new CallbackData(evnt)));
            };
            // Both handlers are hooked before AddFingerStart. A finish raised before the hook
            // would otherwise never set done, and WaitOne would block forever.
            mUser.OnAddFingerFinished += finished;
            bioFrame.OnGuiEvent += gui;
            try
            {
                mUser.AddFingerStart((uint)finger);
                // There is no timeout, so the call returns only when OnAddFingerFinished is
                // raised.
                done.WaitOne();
            }
            finally
            {
                // Runs even if AddFingerStart throws, so neither handler stays attached to the
                // shared BioFrame or to mUser.
                bioFrame.OnGuiEvent -= gui;
                mUser.OnAddFingerFinished -= finished;
            }
            // The failure reported by the callback is rethrown on the caller's thread. A null
            // exception means the enrollment succeeded.
            if (error != null)
                throw error;
        }

        public void DeleteFinger(int finger)
        {
            // A negative finger wraps when cast. For example, -1 becomes 4294967295.
            mUser.DeleteFinger((uint)finger);
        }

        public void AddPBAFinger(int finger)
        {
            mUser.AddPbaFinger((uint)finger);
        }

        public void DeletePBAFinger(int finger)
        {
            mUser.DeletePbaFinger((uint)finger);
        }

        /// <summary>The user's record sealed with the password, after the header ImportExport reads.</summary>
        public byte[] ExportUser(string password)
        {
            return mUser.Export(password);
        }

        /// <summary>The user's tokens whose module the filter matches; null matches all.</summary>
        public IEnumerable<Token> OtpListTokens(ModuleFilter filter)
        {
            return mUser.ListTokens(filter);
        }

        /// <summary>Imports a token through the module from a list of OtpImportData.</summary>
        public Token OtpImportToken(Module module, string name, ArrayList info)
        {
            // If two entries share an id, the later one wins. The foreach casts each element, so
            // an element that is not OtpImportData throws InvalidCastException, and a null element
            // fails at data.Id.
            Dictionary<uint, object> parameters = new Dictionary<uint, object>();
            foreach (OtpImportData data in info)
                parameters[data.Id] = data.Value;
            return mUser.ImportToken(module, name, parameters);
        }

        public void OtpDeleteToken(Token token)
        {
            mUser.DeleteToken(token);
        }

        readonly LandeLix.User mUser;
        readonly ContextEvent<GuiEventDelegate> mGuiEvent = new ContextEvent<GuiEventDelegate>();
    }
}
