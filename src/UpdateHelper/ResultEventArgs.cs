/*
 * Event payload carrying a success flag and error message text.
 */
using System;

namespace UpdateHelper
{
    public class ResultEventArgs : EventArgs
    {
        public bool Result;
        public string ErrorString;
    }
}
