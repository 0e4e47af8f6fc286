/*
 * Returns this installation's unique identity string, read from application settings.
 */
using System;

namespace Stuf
{
    public class Stuf2SelfIdentity
    {
        public String identityKey()
        {
            return Stuf.Properties.Settings.Default.UniqueStringForThisStuf;
        }
    }
}
