/*
 * Keeps one preference, a length tolerance in meters, that is loaded from an XML file when an
 * instance is built and written back only when Save is called. The file holds a Preferences root
 * with a single ToleranceForLength element. A missing file or a missing element leaves the default
 * from Constants.MaxToleranceError. Numbers are read and written in the invariant culture, so the
 * file reads the same under any user culture.
 */
using System.Globalization;
using System.IO;
using System.Xml;

namespace MatrixPlugin
{
    /// <summary>
    /// The plug-in's preferences, kept as plain XML in Constants.PreferencesFile.
    /// </summary>
    class SettingsController
    {
        private const string RootElement = "Preferences";
        private const string ToleranceElement = "ToleranceForLength";

        private float toleranceForLength = Constants.MaxToleranceError;

        public SettingsController()
        {
            if (File.Exists(Constants.PreferencesFile))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Constants.PreferencesFile);
                // Only the first matching element is read.
                XmlNode node = doc.SelectSingleNode(RootElement + "/" + ToleranceElement);
                if (node != null)
                    toleranceForLength = float.Parse(node.InnerText, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// In meters.
        /// </summary>
        public float ToleranceForLength
        {
            get { return toleranceForLength; }
            set { toleranceForLength = value; }
        }

        /// <summary>
        /// Overwrites the whole file with a fresh document that holds just this value.
        /// </summary>
        public void Save()
        {
            // Creating the folder first lets the first save succeed, and it does nothing when the
            // folder already exists.
            Directory.CreateDirectory(Constants.PreferencesPath);
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement(RootElement);
            XmlElement tolerance = doc.CreateElement(ToleranceElement);
            // The R format writes a float that the constructor parses back to the same value.
            tolerance.InnerText = toleranceForLength.ToString("R", CultureInfo.InvariantCulture);
            root.AppendChild(tolerance);
            doc.AppendChild(root);
            doc.Save(Constants.PreferencesFile);
        }
    }
}
