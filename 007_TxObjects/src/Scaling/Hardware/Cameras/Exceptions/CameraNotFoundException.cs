/*
 * Exception for a camera that cannot be found, with message-only and inner-exception constructor
 * forms.
 */
using System;

namespace TxObjects.Scaling.Hardware.Cameras.Exceptions
{
    public class CameraNotFoundException : Exception
    {
        public CameraNotFoundException() : base() { }

        public CameraNotFoundException(string message) : base(message) { }

        public CameraNotFoundException(string message, Exception inner) : base(message, inner) { }
    }
}
