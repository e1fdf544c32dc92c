// Stand-in for the Google Play Games plug-in's utility Misc (GooglePlayGames.OurUtils), called by
// src/GooglePlayGames/BasicApi/Nearby/AdvertisingResult.cs: CheckNotNull gives back its argument
// and throws on null.
using System;

namespace GooglePlayGames.OurUtils
{
    public static class Misc
    {
        public static T CheckNotNull<T>(T value)
        {
            if (value == null)
            {
                throw new ArgumentNullException();
            }
            return value;
        }
    }
}
