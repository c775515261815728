using ZoneFiveSoftware.Common.Visuals.Fitness;
using MatrixPlugin.Properties;

namespace MatrixPlugin
{
    // The plug-in's start: the host creates this class and hands it its application.
    class MatrixPlugin : IPlugin
    {
        private static IApplication application;

        public static IApplication GetApplication()
        {
            return application;
        }

        #region IPlugin Members

        public IApplication Application
        {
            set { application = value; }
        }

        public string Name
        {
            get { return Resources.ApplicationName; }
        }

        #endregion
    }
}
