/*
 * Static helpers. One locates the .NET 2.0 framework directory from the registry, one reads the
 * TFSAppSettings configuration section for a Windows or web application, and the others connect to
 * a Team Foundation Server. A connection is made by name with the process's default credentials,
 * or through an interactive picker dialog. The wrapper constructors use the section reader and
 * GetServer to find and connect to their server.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Net;
using System.Web.Configuration;

using Microsoft.Win32;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.Proxy;

namespace TFSWrappers
{
    public static class TFSFunctions
    {
        #region Constants

        public const string FrameworkRootRegistryKey = @"SOFTWARE\Microsoft\.NETFramework";
        public const string InstallRootRegistryValue = "InstallRoot";
        public const string FrameworkVersion = "v2.0.50727";

        #endregion

        public static string GetMSBuildBinPath()
        {
            try
            {
                // The result is the InstallRoot value with \v2.0.50727 appended. If the key or the
                // value is missing, the dereference throws NullReferenceException, which the catch
                // rethrows.
                RegistryKey key = Registry.LocalMachine;
                
                //HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\.NETFramework
                using (RegistryKey frameworkKey = key.OpenSubKey(FrameworkRootRegistryKey))
                    return
                        frameworkKey.GetValue(InstallRootRegistryValue).ToString() +
                        "\\" + FrameworkVersion;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
        public static NameValueCollection GetTFSAppSettingsSection(ConfigurationType configurationType)
        {
            NameValueCollection nameValueCollection = new NameValueCollection();

            // Any other enum value returns the empty collection created above. For the two known
            // types the result is the section itself, which is null when the section is absent,
            // and the cast needs the section's handler to produce a NameValueCollection.
            if (configurationType == ConfigurationType.WindowsApplication)
            {
                nameValueCollection = (NameValueCollection) System.Configuration.ConfigurationManager.GetSection(TFSConstants.TFSAppSettingsConfigSectionName);
            
            }
            else if (configurationType == ConfigurationType.WebApplication)
            {
                nameValueCollection = (NameValueCollection)System.Web.Configuration.WebConfigurationManager.
                    GetWebApplicationSection(TFSConstants.TFSAppSettingsConfigSectionName);
            }
            return nameValueCollection;
        }
        public static TeamFoundationServer GetServer(string serverName)
        {
            // EnsureAuthenticated runs here, so authentication errors surface from GetServer
            // rather than on first use of a service.
            TeamFoundationServer tfs = new TeamFoundationServer(serverName, CredentialCache.DefaultCredentials);
            tfs.EnsureAuthenticated();

            return tfs;
        }
        public static TeamFoundationServer GetServerDialog()
        {
            using (DomainProjectPicker domainProjectPicker = new DomainProjectPicker(DomainProjectPickerMode.AllowMultiSelect))
            {
                if (domainProjectPicker.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Only SelectedServer is used, even in multi-select mode, and credentials are
                    // prompted through UICredentialsProvider. Any dialog result other than OK
                    // returns null.
                    TeamFoundationServer tfs = new TeamFoundationServer(domainProjectPicker.SelectedServer.Name, new UICredentialsProvider());
                    tfs.Authenticate();
                    return tfs;
                }
                else
                    return null;
            }

        }
    }
}
