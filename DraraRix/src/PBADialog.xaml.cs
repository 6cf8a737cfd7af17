using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Threading;
using System.Collections;
using Microsoft.Win32;

using VtapiClr;

namespace DraraRix
{
    /// <summary>
    /// Interaction logic for PBADialog.xaml
    /// </summary>
    public partial class PBADialog : Window, INotifyPropertyChanged
    {
        private BioFrame _vtapi;
        // indexes of BFL subjects to remove from tbx
        private ArrayList _toRemove;

        uint _freeSlots;
        public uint freeSlots
        {
            get
            {
                return _freeSlots;
            }
            set
            {
                _freeSlots = value;
                OnPropertyChanged("freeSlots");
                return;
            }
        }

        public bool shouldDisplayFreeSlots
        {
            get
            {
                return _vtapi.deviceBio == 0;
            }
        }

        public PBADialog(BioFrame vtapi)
        {
            _vtapi = vtapi;
            _toRemove = new ArrayList();

			// The free slot count is tracked only when deviceBio is 0, the same condition that
			// makes shouldDisplayFreeSlots show it.
			if (_vtapi.deviceBio == 0)
			{
				freeSlots = _vtapi.freeTbxSlots;
			}
			
            InitializeComponent();

            // Fill data on different thread
            pbaData collection = listView.ItemsSource as pbaData;
            // The collection is the PbaItems resource created by the XAML, so it can only be
            // fetched after InitializeComponent.
            PBADialogFillThread d = new PBADialogFillThread(_vtapi, collection, this.Dispatcher, this);
            Thread t = new Thread(new ThreadStart(d.ThreadProc));
            t.Start();

            return;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        #endregion

        private void OnOK(object sender, RoutedEventArgs e)
        {
            // Remove on different thread, a different runtime object may be used
            if (_toRemove.Count > 0)
            {
                PBADialogDeleteThread d = new PBADialogDeleteThread(_vtapi, this.Dispatcher, _toRemove);
                Thread t = new Thread(new ThreadStart(d.ThreadProc));
                t.Start();
            }

            Close();

            return;
        }

        private void OnRemove(object sender, RoutedEventArgs e)
        {
            pbaData collection = listView.ItemsSource as pbaData;

            // Adding all items into a temp ArrayList, necessary for enumeration.
            ArrayList removeTemp = new ArrayList();
            foreach (PBAInfo pbaInfo in listView.SelectedItems)
            {
                removeTemp.Add(pbaInfo);
            }

            // Remove the selected items from the ObservableCollection which we
            // fetched from the ListView.  The ListView only fetches a readonly
            // IEnumerable.
            foreach (PBAInfo pbaInfo in removeTemp)
            {
                collection.Remove(pbaInfo);
            }

            // Remember items to be removed later when changes will be applied.           
            _toRemove.AddRange(removeTemp);
			
			if (_vtapi.deviceBio == 0)
			{				
				// Update free tbx slots
				freeSlots = _vtapi.freeTbxSlots + (uint)_toRemove.Count;
			}

            return;
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            // Cancel leaves _toRemove unused, so nothing is deleted from the device.
            DialogResult = false;
        }
    }

    /// <summary>
    /// Worker class for Delete operation on the dialog. This thread does removing BFLs because there may 
    /// be several runtime objects.
    /// </summary>
    public class PBADialogDeleteThread
    {
        BioFrame _vtapi;
        Dispatcher _dispatcher;
        ArrayList _toRemove;

        public PBADialogDeleteThread(BioFrame vtapi, Dispatcher dispatcher, ArrayList toRemove)
        {
            _vtapi = vtapi;
            _dispatcher = dispatcher;
            _toRemove = toRemove;
            return;
        }

        public void ThreadProc()
        {
            ArrayList arrIndex = new ArrayList();
            foreach (PBAInfo pbaInfo in _toRemove)
            {
                arrIndex.Add(pbaInfo.Index);
            }

            try
            {
                _vtapi.DeleteDeviceFingerprints(arrIndex, true);
            }
            catch (Exception)
            {
                // Exceptions can be ignored here.
                // When we killed TfsApi there will eventually happen errors or exceptions which are not possible to handle.           
            }

            return;
        }
    }


    public class PBADialogFillThread
    {
        private BioFrame _vtapi;
        private pbaData _data;
        private Dispatcher _dispatcher;
        private Window _window;

        public PBADialogFillThread(BioFrame vtapi, pbaData data, Dispatcher dispatcher, Window window)
        {
            _vtapi = vtapi;
            _data = data;
            _dispatcher = dispatcher;
            _window = window;

            return;
        }

        public void ThreadProc()
        {
            _dispatcher.Invoke(DispatcherPriority.Normal, new DispatcherOperationCallback(
                delegate(object arg)
                {
                    // get the right collection for the fingerprints
                    ArrayList fingerprints = null;
                    // Call is metered because it can take while if user is available

					// Set owner window
                    WaitWindow waitWindow = new WaitWindow();
                    waitWindow.Owner = _window;

                    // fingerprints stays null until the worker delegate assigns it. The completion
                    // delegate then turns it into PBAInfo rows, or shows the worker's error.
                    waitWindow.Wait(delegate(object sender, DoWorkEventArgs e)
                    {
                        fingerprints = _vtapi.ListDeviceFingerprints();
                    },
                    delegate(object sender, RunWorkerCompletedEventArgs e)
                    {
                        if (e.Error != null)
                        {
                            App.ShowError(_window, e.Error);
                            return;
                        }

                        // translate the fingerprints into a collection of PBAInfo's
                        int fakeIndex = 0;
                        foreach (DeviceFingerprint fp in fingerprints)
                        {
                            if (fp.mbPowerOn)
                            {
                                string username = ((fp.mDomain.Length == 0) ? fp.mUserName : (fp.mDomain + '\\' + fp.mUserName));
                                // Entries without mbApp get 0xffffffff as their finger index.
                                uint index =  fp.mbApp ? fp.mFingerIndex : 0xffffffff;
                                _data.Add(new PBAInfo(username, GetFingerName(index), fakeIndex++));
                            }
                        }
                    },
                    null);

                    return null;
                }
            ), null);

            return;
        }

        public string GetFingerName(uint fingerIndex)
        {
            try
            {
                
                // Indices 5 and up are mirrored as 14 minus the index: 5 becomes 9, 9 becomes 5,
                // and 7 stays 7. Indices 0 to 4 pass unchanged. Because uint arithmetic wraps,
                // 0xffffffff becomes 15, so its key is FingerName_15.
                if (fingerIndex >= 5)
                {
                   fingerIndex = fingerIndex + (7 - fingerIndex) * 2;
                }
                

                string resKey = String.Format("FingerName_{0}", fingerIndex);
                return App.GetString(resKey);
            }
            catch (ResourceReferenceKeyNotFoundException)
            {
            }
            // A finger name whose resource key is not found is shown as empty.
            return "";
        }
    }

    /// <summary>
    /// Class containing the needed info to display in the list
    /// </summary>
    public class PBAInfo
    {
        /// <summary>
        /// Owner BFL username
        /// </summary>
        private string _username;

        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        /// <summary>
        /// Finger subject owner
        /// </summary>
        private string _finger;

        public string Finger
        {
            get { return _finger; }
            set { _finger = value; }
        }

        /// <summary>
        /// Position among power-on entries at fill time, used as the device index when deleting.
        /// </summary>
        private int _index;

        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        public PBAInfo(string user, string finger, int index)
        {
            _username = user;
            _finger = finger;
            _index = index;
            return;
        }
    }

    public class pbaData : ObservableCollection<PBAInfo>
    {
        /// <summary>
        /// XAML creates this collection as a resource, which requires the parameterless
        /// constructor.
        /// </summary>
        public pbaData(): base()
        {
        }
    }
}
