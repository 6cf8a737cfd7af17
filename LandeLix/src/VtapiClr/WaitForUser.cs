/*
 * Waits for the user who was current when the object was made to be verified by fingerprint. The
 * first OnUserVerified handler added hooks the UserId's events and starts verification, and
 * removing the last one stops it and unhooks them. GUI events are forwarded as CallbackData, and
 * each verified user is handed on as a new User.
 */
using System;

namespace VtapiClr
{
    /// <summary>
    /// Verifies the current user's swipes while OnUserVerified has handlers. A swipe that matches
    /// raises OnUserVerified; one that does not raises UserNotRecognised and waiting goes on.
    /// </summary>
    public class WaitForUser
    {
        public WaitForUser()
        {
            // CurrentUser is read once, so a later change of current user is not followed.
            mUserId = LandeLix.BioFrame.GetBioFrame().CurrentUser;
        }

        public event GuiEventDelegate OnGuiEvent
        {
            add { mGuiEvent.Add(value); }
            remove { mGuiEvent.Remove(value); }
        }

        public event UserReadyDelegate OnUserVerified
        {
            add
            {
                lock (this)
                {
                    // The lock keeps adds and removes from interleaving, so the start on the first
                    // handler and the stop on the last run in order.
                    if (mUserVerified.Add(value) == 1)
                    {
                        mUserId.OnGuiEvent += OnLandeLixGuiEvent;
                        mUserId.OnUserVerified += OnLandeLixUserVerified;
                        mUserId.VerifyStart();
                    }
                }
            }
            remove
            {
                lock (this)
                {
                    if (mUserVerified.Remove(value) == 0)
                    {
                        // Stops in the reverse order of the start: verification first, then the
                        // handlers are unhooked.
                        mUserId.VerifyStop();
                        mUserId.OnUserVerified -= OnLandeLixUserVerified;
                        mUserId.OnGuiEvent -= OnLandeLixGuiEvent;
                    }
                }
            }
        }

        void OnLandeLixGuiEvent(LandeLix.Event evnt)
        {
            mGuiEvent.Raise(h => h(new CallbackData(evnt)));
        }

        void OnLandeLixUserVerified(LandeLix.User user, Exception ex)
        {
            // Only a result that carries a user is raised.
            if (user != null)
                mUserVerified.Raise(h => h(new User(user)));
        }

        readonly LandeLix.UserId mUserId;
        readonly ContextEvent<GuiEventDelegate> mGuiEvent = new ContextEvent<GuiEventDelegate>();
        readonly ContextEvent<UserReadyDelegate> mUserVerified = new ContextEvent<UserReadyDelegate>();
    }
}
