using System;
using System.IO;
using System.Windows;
using Newtonsoft.Json.Linq;

namespace Launcher
{
    public partial class LoaderPage : Window
    {
        // The launcher settings document as JSON text: SettingsLauncher and a hash for each
        // game file, keyed by its path on the file server.
        public static string LauncherSettings;

        public LoaderPage()
        {
            InitializeComponent();
        }

        private void LoaderPage_ContentRendered(object sender, EventArgs e)
        {
            try
            {
                // The settings hold the hashes that downloaded plugins are checked against, so
                // they come over TLS 1.2, which a .NET 4.5 program does not enable by itself.
                System.Net.ServicePointManager.SecurityProtocol |= System.Net.SecurityProtocolType.Tls12;
                LauncherSettings = new System.Net.WebClient().DownloadString("https://api.game-portal.example/Launcher/getSettings.php");
                JObject Settings = JObject.Parse(LauncherSettings);

                // The two big files are loaded here only; StartGame_MouseDown asks for a restart
                // of the launcher when one of them is missing or differs.
                foreach (string file in new[] { "SAMP/custom.img", "models/gta3.img" })
                {
                    string local = App.path + "\\" + file.Replace("/", "\\");

                    if (!File.Exists(local) || (string)Settings[file] != MainPage.HashFileLength(local))
                    {
                        new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/" + file, local);
                    }
                }

                new MainPage().Show();
                Close();
            }
            catch (Exception t)
            {
                MessageBox.Show(t.ToString(), "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Error);
                new System.Net.WebClient().DownloadString("http://api.game-portal.example/Launcher/handler.php?error=[Событие:LoadSettings]" + t.ToString());
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }
    }
}
