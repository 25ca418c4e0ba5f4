// Stand-in for UnityEngine.SocialPlatforms' IUserProfile and ILocalUser (outside library): the user-profile interfaces of the Social API.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
    }

    public interface ILocalUser : IUserProfile
    {
        /// <summary>True once the user is signed in to the platform's game service.</summary>
        bool authenticated { get; }

        /// <summary>Signs in; the callback receives whether it worked.</summary>
        void Authenticate(Action<bool> callback);
    }
}
