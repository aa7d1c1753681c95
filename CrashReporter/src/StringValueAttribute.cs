/*
 * Attribute holding one string, given to the constructor; derived attribute types may also set it.
 */
using System;

namespace CrashReporter
{
    internal class StringValueAttribute : Attribute
    {
        public string StringValue
        {
            get;
            protected set;
        }

        public StringValueAttribute(string value)
        {
            StringValue = value;
        }
    }
}
