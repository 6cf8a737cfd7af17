using System;
using System.Windows;

namespace DraraRix
{
    /// <summary>
    /// The splash image, shown from the moment it is made until Close.
    /// </summary>
    class Splash
    {
        private SplashScreen _splashScreen;

        public Splash()
        {
            // rsc/splash.png is a Resource of this assembly.
            _splashScreen = new SplashScreen("rsc/splash.png");
            _splashScreen.Show(false);
        }

        public void Close()
        {
            _splashScreen.Close(TimeSpan.Zero);
        }
    }
}
