/*
 * Checks that AppSettings keeps a service's settings in a per-name subkey under the current user's
 * registry hive, and that it installs and deletes the matching service. Each test gets its own
 * temporary service-list file, named through SCM_SERVICES_FILE, and a unique service name, so the
 * service lines and registry keys of different runs never meet. The tests read the file back to
 * see what an install wrote. Dispose removes both the file and the registry subtree.
 */
using System;
using System.IO;
using Jalvelin.Common;
using Microsoft.Win32;
using TORSATRAServiceInstaller;
using Xunit;

namespace TORSATRA.Tests.Installer
{
    public class AppSettingsTests : IDisposable
    {
        readonly string services = Path.GetTempFileName();
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each test's name, and so its
        /// registry subkey, is new.
        /// </summary>
        readonly string name = "TestSvc" + Guid.NewGuid().ToString("N");

        public AppSettingsTests()
        {
            // the stand-in stubs/advapi32 lists its services in this file
            Environment.SetEnvironmentVariable("SCM_SERVICES_FILE", services);
        }

        public void Dispose()
        {
            // Passing false means no exception when the key is already gone, as it is after
            // DeleteService.
            Registry.CurrentUser.DeleteSubKeyTree(SettingsKey, false);
            File.Delete(services);
        }

        string SettingsKey
        {
            get { return SLS_Registry.BuildApplicationSubKeyString() + "\\" + name; }
        }

        /// <summary>
        /// There is no explicit save call, so the reads in the tests depend on each setter storing
        /// its value.
        /// </summary>
        AppSettings Save(string logon)
        {
            AppSettings settings = new AppSettings(name);
            settings.BinaryPath = "/opt/svc/TestSvc.exe";
            settings.Logon = logon;
            settings.Password = "s3cret";
            settings.StartupType = 3;
            return settings;
        }

        [Fact]
        public void SaveStoresTheSettingsWithThePasswordEncrypted()
        {
            Save(@"corp\svc");

            AppSettings read = new AppSettings(name);
            Assert.Equal("/opt/svc/TestSvc.exe", read.BinaryPath);
            Assert.Equal(@"corp\svc", read.Logon);
            Assert.Equal("s3cret", read.Password);
            // The unsigned literal is needed because StartupType is read back as an unsigned
            // number.
            Assert.Equal(3u, read.StartupType);
            // The raw registry value must not hold the plain password, even though the Password
            // property gives it back decrypted.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SettingsKey))
                Assert.DoesNotContain("s3cret", (string)key.GetValue("Password"));
        }

        [Fact]
        public void InstallCreatesTheServiceOnce()
        {
            AppSettings settings = Save(@"corp\svc");

            Assert.True(settings.InstallService());
            // One tab-separated line: the name twice, the startup type, the binary path and the
            // logon.
            Assert.Equal(new[] { name + "\t" + name + "\t3\t/opt/svc/TestSvc.exe\tcorp\\svc" }, File.ReadAllLines(services));
            Assert.False(settings.InstallService());
            Assert.Equal(1073, settings.GetLastWinError);   // ERROR_SERVICE_EXISTS
        }

        [Fact]
        public void DeleteRemovesTheSettingsAndTheService()
        {
            AppSettings settings = Save("");
            Assert.True(settings.InstallService());

            Assert.True(settings.DeleteService());
            Assert.Empty(File.ReadAllLines(services));
            // Deleting the service also removes its settings key.
            Assert.Null(Registry.CurrentUser.OpenSubKey(SettingsKey));
        }

        [Fact]
        public void DeleteOfAnUnknownServiceGivesTheWindowsError()
        {
            // Nothing is saved or installed here, so the service is unknown.
            AppSettings settings = new AppSettings(name);

            Assert.False(settings.DeleteService());
            Assert.Equal(1060, settings.GetLastWinError);   // ERROR_SERVICE_DOES_NOT_EXIST
        }
    }
}
