/*
 * Event data carrying one boolean outcome in the public Result field.
 */
using System;

namespace TelriRa
{
    public class CTEventArgs : EventArgs
    {
        public bool Result;
    }
}
