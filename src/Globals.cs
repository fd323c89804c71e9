/*
 * Holds the app's fixed names, version and window measurements for other code to read. It has two
 * sets of names, and each name getter picks one by comparing the private appBuild string with
 * "LI_COMMUNICATOR". Any other value selects the second set. appBuild is set only where it is
 * declared and has no setter, so the getters always return the first set.
 */
namespace LI_Communicator
{
    public static class Globals
    {
        /// <summary>
        /// In each pair of names, the first is returned when appBuild equals "LI_COMMUNICATOR" and
        /// the second otherwise.
        /// </summary>
        private static string productNameLI = "Laser Interceptor";
        private static string productNameSPT = "Laser ShifterPro";

        private static string shortProductNameLI = "LI";
        private static string shortProductNameSPR = "LSP";

        private static string appNameLI = "LI Communicator";
        private static string appNameSPT = "ShifterPro Tools";

        /// <summary>
        /// Both builds share this version, and getAppNameVersion appends it after the app name and
        /// one space.
        /// </summary>
        private static string appVersion = "v. 3.8.1";

        private static string appBuild = "LI_COMMUNICATOR";

        private static int appHeight = 564;
        private static int appWidth = 703;

        /// <summary>
        /// This is a signed offset returned unchanged; added to appHeight it gives 564 - 85 = 479.
        /// </summary>
        private static int appHeightChange = -85;
        private static int controlLocationChange = 115;

        public static string getProductName()
        {
            if (appBuild == "LI_COMMUNICATOR")
            {
                return productNameLI;
            }
            else
            {
                return productNameSPT;
            }
        }

        public static string getShortProductName()
        {
            if (appBuild == "LI_COMMUNICATOR")
            {
                return shortProductNameLI;
            }
            else
            {
                return shortProductNameSPR;
            }
        }

        /// <summary>
        /// The result is the chosen app name, one space, and then appVersion as stored, which
        /// already carries its own "v." prefix.
        /// </summary>
        public static string getAppNameVersion()
        {
            if (appBuild == "LI_COMMUNICATOR")
            {
                return appNameLI + " " + appVersion;
            }
            else
            {
                return appNameSPT + " " + appVersion;
            }
        }

        public static string getAppName()
        {
            if (appBuild == "LI_COMMUNICATOR")
            {
                return appNameLI;
            }
            else
            {
                return appNameSPT;
            }
        }

        public static string getAppVersion()
        {
            return appVersion;
        }

        public static string getAppBuild()
        {
            return appBuild;
        }

        public static int getAppHeight()
        {
            return appHeight;
        }

        public static int getAppWidth()
        {
            return appWidth;
        }

        public static int getAppHeightChange()
        {
            return appHeightChange;
        }

        public static int getControlLocationChange()
        {
            return controlLocationChange;
        }
    }
}
