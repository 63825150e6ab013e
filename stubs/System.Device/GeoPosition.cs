// A plain stand-in for the Windows location service (System.Device), which Mono does not have.
// It holds only the types the program names; nothing here reads a location.
using System;

namespace System.Device.Location
{
    public enum GeoPositionStatus
    {
        Ready,
        Initializing,
        NoData,
        Disabled
    }

    public class GeoPositionStatusChangedEventArgs : EventArgs
    {
        public GeoPositionStatusChangedEventArgs(GeoPositionStatus status)
        {
            Status = status;
        }

        public GeoPositionStatus Status { get; private set; }
    }
}
