/*
 * Wraps an Android BluetoothDevice so shared code can read its name and address, reach the native
 * object, and track a connection flag whose changes raise PropertyChanged for bindings.
 */
using System;
using System.ComponentModel;
using Android.Bluetooth;
using FleetManagerApp.BTInterfaces;
using FleetManagerApp.Droid.DependencyServices;
using Xamarin.Forms;

namespace FleetManagerApp.Droid.BTClasses
{
    public class BTDevice : IBTDevice, IEquatable<IBTDevice>, INotifyPropertyChanged
    {
        /// <summary>
        /// Set once in the constructor; Name and Address read it on each call, so a null device
        /// makes them throw.
        /// </summary>
        BluetoothDevice _nativeBTDevice;

        public event PropertyChangedEventHandler PropertyChanged;
        public string Name
        {
            get
            {
                return _nativeBTDevice.Name;
            }
        }
        public string Address
        {
            get
            {
                return _nativeBTDevice.Address;
            }
        }
        /// <summary>
        /// Typed as object so shared code can hold it; Android code casts it back to
        /// BluetoothDevice.
        /// </summary>
        public object NativeBTDevice
        {
            get
            {
                return _nativeBTDevice;
            }
        }
        public bool IsConnected {
            get
            {
                return _isConnected;
            }
            set
            {
                // Notification fires on every set, even when the value is unchanged.
                _isConnected = value;
                OnPropertyChanged("IsConnected");
            }
        }

        private bool _isConnected = false;

        public BTDevice(BluetoothDevice device)
        {
            _nativeBTDevice = device;
        }

        public void OnPropertyChanged(string name)
        {
            // With no handler attached, nothing is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public bool Equals(IBTDevice other)
        {
            return true;
        }
    }
}
