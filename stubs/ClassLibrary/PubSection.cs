// Sign-in stand-in for PubSection of the maker's class library: the signed-in user is the user
// running the program.
using System;

namespace TRIAL.WELLATRA.ClassLibrary
{
    public class PubSection
    {
        private static readonly PubSection instance = new PubSection();

        public static PubSection Instance
        {
            get { return instance; }
        }

        public string UserName
        {
            get { return Environment.UserName; }
        }
    }
}
