using System;

namespace SeltaVel.Core.Constants
{
    public class ProfileFolders : ImportantPaths
    {
        /// <summary>
        /// Stand-in: the game asks Steam (a sign-in service) for the player's name; here it is the OS user name.
        /// </summary>
        public string GetSteamName()
        {
            return Environment.UserName;
        }
    }
}
