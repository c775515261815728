/*
 * Supplies the host application with one settings page for this plugin. SettingsPages builds a new
 * MatrixPluginSettingPage on every read. That page creates its SettingsUC control only when
 * CreatePageControl is called and keeps it in a field, so theme and culture changes are passed on
 * only once a control exists. The page reports a fixed Guid, shows the application name as both
 * name and title, and has no sub-pages or status.
 */
using System;
using System.Collections.Generic;
using ZoneFiveSoftware.Common.Visuals;
using ZoneFiveSoftware.Common.Visuals.Fitness;
using MatrixPlugin.Properties;

using System.Globalization;

using System.Windows.Forms;

namespace MatrixPlugin
{
	// This class provides the plugin's settings page
    class ExtendSettingPage : IExtendSettingsPages
    {
        #region IExtendSettingsPages Members

        public IList<ISettingsPage> SettingsPages
        {
            // Each read returns a new array holding a new page, so a control created through one
            // page instance is not seen by pages from later reads.
            get { return (new ISettingsPage[] { new MatrixPluginSettingPage()}); }
        }

        #endregion

        public class MatrixPluginSettingPage : ISettingsPage
        {
            #region Private Members

            /// <summary>
            /// Stays null until CreatePageControl runs, which is why ThemeChanged and
            /// UICultureChanged test it first.
            /// </summary>
            private SettingsUC settingsControl;

            #endregion
            #region Public Interface

            // Returns the ID of this Page. You should create a new Guid for each ISettingsPage.
            // The ID of a ISettingsPage is stored in the Id field of the  ISettingsSubject it is attached 
            // to when the active ISettingsPage changes on the ISettingsSubject. 
            public System.Guid Id
            {
               get { return GUIDs.Settings; }
            }
            public System.Collections.Generic.IList<ZoneFiveSoftware.Common.Visuals.ISettingsPage> SubPages
            {
                get { return null; }
            }
            public Control CreatePageControl()
            {
                // A repeat call replaces the stored control, so later theme and culture changes
                // reach only the newest one.
                settingsControl = new SettingsUC();
                return settingsControl;
            }

            public bool HidePage()
            {
                // Always reports that the page may be hidden.
                return true;
            }
            public string PageName
            {
                get { return Resources.ApplicationName; }
            }
            /// <summary>
            /// The bookmark is ignored; showing the page needs no setup here.
            /// </summary>
            public void ShowPage(string bookmark)
            {
            }

            public IPageStatus Status
            {
                get { return null; }
            }

            public void ThemeChanged(ITheme visualTheme)
            {
                if (settingsControl != null)
                    settingsControl.ThemeChanged(visualTheme);
            }
            public string Title
            {
                get { return Resources.ApplicationName; }
            }

            public void UICultureChanged(CultureInfo culture)
            {
                if (settingsControl != null)
                    settingsControl.UICultureChanged(culture);
            }

            #endregion

            #region INotifyPropertyChanged Members

            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            private void OnPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }

            #endregion

		}
	}
}
