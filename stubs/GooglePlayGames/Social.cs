// Stand-in for UnityEngine.Social: there is no account here, so sign-in answers false.
using System;

namespace UnityEngine
{
    public static class Social
    {
        public static LocalUser localUser { get; } = new LocalUser();

        public class LocalUser
        {
            public void Authenticate(Action<bool> callback) => callback(false);
        }
    }
}
