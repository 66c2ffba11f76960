using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Text.RegularExpressions;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Management;
using System.Linq;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;

namespace Launcher
{
    public partial class MainPage : Window
    {
        /// <summary>
        /// Host:port text that becomes the start of samp.exe's argument. MainPage_Loaded sets it
        /// from the saved Server setting, and ServerOne_MouseDown and ServerTwo_MouseDown set it on
        /// a click. It stays null when the saved setting is neither ServerOne nor ServerTwo. C#
        /// concatenation treats null as empty, so the launch argument then holds only the
        /// endpoint's reply.
        /// </summary>
        private string server;
        /// <summary>
        /// Machine key built once in MainPage_Loaded: the system drive's volume serial, or the
        /// concatenated adapter MAC strings when the serial equals one particular literal. It goes
        /// to the block-check endpoint as is, into the launch request as Base64, and into the
        /// settings panel and debug dialog as plain text.
        /// </summary>
        private string SerialNumberKey;
        /// <summary>
        /// Compared as an exact string with SettingsLauncher.Version from the settings JSON on
        /// every load. Any difference, even a trailing space, runs update.exe and ends this
        /// process, so this literal and the server value have to change together.
        /// </summary>
        private string LauncherVersion = "1.0.9.6";
        /// <summary>
        /// A field initializer, so this download runs while the window object is constructed,
        /// before the constructor body and InitializeComponent. A network failure here throws out
        /// of the constructor and never reaches MainPage_Loaded's catch. The reply text is shown in
        /// the settings panel and debug dialog and sent Base64-encoded as the four launch
        /// parameter.
        /// </summary>
        private string getip = new System.Net.WebClient().DownloadString("http://api.game-portal.example/Launcher/ip.php");


        /// <summary>
        /// Only builds the XAML tree. The network, WMI and registry work waits for the Loaded
        /// event, apart from the getip download, which has already finished by the time this body
        /// runs.
        /// </summary>
        public MainPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hashes the file's length, not its content. The byte count is formatted as decimal text,
        /// UTF-8 encoded, MD5-hashed and written as 32 lowercase hex digits. For a 1024-byte file
        /// the hashed input is the four characters "1024". Files of equal size therefore always
        /// give the same result, whatever their bytes. FileInfo.Length throws for a missing file,
        /// and every caller checks File.Exists first.
        /// </summary>
        internal static string HashFileLength(string file)
        {
            using (MD5 md5Hash = new MD5CryptoServiceProvider())
            {
                // BitConverter yields pairs such as "0A-1B". Removing the hyphens and lowercasing
                // gives the same shape as HashText and HashToMD5, so all three compare directly
                // with each other. Comparisons elsewhere use !=, which is case-sensitive, so
                // expected values must be lowercase hex too.
                byte[] data = md5Hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(new FileInfo(file).Length.ToString()));
                return BitConverter.ToString(data).Replace("-", string.Empty).ToLower();
            }
        }

        /// <summary>
        /// MD5 of the UTF-8 bytes of an arbitrary string, as 32 lowercase hex digits.
        /// StartGame_MouseDown uses it for the time-derived request hash, for MachineGuid and for
        /// the MAC-based HardwareID. A null argument makes GetBytes throw.
        /// </summary>
        private string HashText(string text)
        {
            using (MD5 md5Hash = new MD5CryptoServiceProvider())
            {
                byte[] data = md5Hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text));
                return BitConverter.ToString(data).Replace("-", string.Empty).ToLower();
            }
        }

        /// <summary>
        /// Streams the whole file through MD5, so unlike HashFileLength a change to any byte
        /// changes the result. The using blocks close the file before returning, which lets callers
        /// overwrite it with DownloadFile or delete it right after hashing. It throws when the file
        /// is missing or locked, so callers either test File.Exists first or have just downloaded
        /// the file.
        /// </summary>
        private string HashToMD5(string file)
        {
            using (var stream = File.OpenRead(file))
            using (var md5 = new MD5CryptoServiceProvider())
            {
                byte[] data = md5.ComputeHash(stream);
                return BitConverter.ToString(data).Replace("-", string.Empty).ToLower();
            }
        }

        // A downloaded game plugin is kept only when its MD5 is the one it was checked against;
        // otherwise it is removed and the download counts as failed.
        private void CheckDownload(string file, string hash)
        {
            // Called right after a plugin's DownloadFile. The throw lands in StartGame_MouseDown's
            // catch, which shows the message, reports it and ends the launcher, so a mismatching
            // download never reaches the launch step. If hash is null because the JSON lacks that
            // key, the comparison fails for every file, and each fresh download is deleted.
            if (hash != HashToMD5(file))
            {
                File.Delete(file);
                throw new Exception("Загруженный файл " + file + " не совпадает с файлом сервера");
            }
        }

        /// <summary>
        /// Kills every running process whose name is gta_sa. GetProcessesByName takes the name
        /// without the .exe extension. It finds nothing when the game is not running, so calling it
        /// then does nothing. timer_Tick uses it as the response to each failed check, so one tick
        /// may call it several times.
        /// </summary>
        private void ClosedGTA()
        {
            var processes = Process.GetProcessesByName("gta_sa");
            foreach (var proc in processes)
            {
                proc.Kill();
            }
        }

        /// <summary>
        /// Runs once when the window loads and sets the state StartGame_MouseDown relies on: the
        /// server field, SerialNumberKey, the PlayerName text and the gta_sa_exe registry value.
        /// The steps share one try, so an exception at any point skips every later step. That
        /// includes bad JSON, a failed WMI query and a web error. The catch shows the exception,
        /// reports it and kills the process.
        /// </summary>
        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // LoaderPage.LauncherSettings holds the settings as a JSON string. Every handler
                // that needs it parses it again rather than caching a JObject. A missing key reads
                // as null through a string cast. A missing SettingsLauncher object makes the
                // second indexer throw a NullReferenceException instead.
                JObject LauncherSettings = JObject.Parse(LoaderPage.LauncherSettings);

                if ((string)LauncherSettings["SettingsLauncher"]["Version"] != LauncherVersion)
                {
                    System.Diagnostics.Process.Start("update.exe");
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                    return;
                }                

                // GetValue returns null when the SAMP key or the PlayerName value does not exist,
                // and ?. keeps that null from throwing. The value is read twice, once for the test
                // and once for the assignment. When it is absent, the box gets a Cyrillic prompt
                // with spaces. The nickname regex at launch always rejects that text, so the user
                // has to type a name before starting.
                if (Microsoft.Win32.Registry.GetValue("HKEY_CURRENT_USER\\SOFTWARE\\SAMP", "PlayerName", null)?.ToString() != null)
                {
                    NickName.Text = Microsoft.Win32.Registry.GetValue("HKEY_CURRENT_USER\\SOFTWARE\\SAMP", "PlayerName", null)?.ToString();
                }
                else
                {
                    NickName.Text = "Введите имя персонажа";
                }

                // LauncherStatus "1" and "2" each show a warning, open the community page in the
                // default browser and end the process. Any other value, or null from a missing
                // key, falls through and loading continues. StartGame_MouseDown runs the same gate
                // again at launch.
                switch ((string)LauncherSettings["SettingsLauncher"]["LauncherStatus"])
                {
                    case "1":
                        MessageBox.Show("Сервер временно недоступен, подробнее на форуме или в группе вконтакте", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Warning);
                        System.Diagnostics.Process.Start("http://vk.com/game_portal");
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                        break;
                    case "2":
                        MessageBox.Show("Выполняется обновление сервера, подробнее на форуме или в группе вконтакте", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Warning);
                        System.Diagnostics.Process.Start("http://vk.com/game_portal");
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                        break;
                }

                // Restores the server chosen in an earlier session from the persisted Server
                // setting, which ServerOne_MouseDown and ServerTwo_MouseDown write. Only the exact
                // values ServerOne and ServerTwo are handled. For any other value the server field
                // stays null, no card image is switched to its activated form, and the description
                // text is not set here.
                switch (Launcher.Properties.Settings.Default.Server)
                {
                    case "ServerOne":
                        // The host and port are written out per case, and ServerOne_MouseDown and
                        // ServerTwo_MouseDown repeat them. Either path may set the field used at
                        // launch, so a changed address has to change in both places.
                        server = "samp.game-portal.example:7777";
                        SelectedServer.Text = "Lorrira область #1";
                        // Looked up exactly as spelled, DescriptonOne. A string cast of a missing
                        // key gives null, and the TextBlock then shows nothing.
                        InformationServer.Text = (string)LauncherSettings["SettingsLauncher"]["DescriptonOne"];
                        ServerOne.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/serverone_activated.png", UriKind.Relative));
                        break;
                    case "ServerTwo":
                        server = "samp2.game-portal.example:9999";
                        SelectedServer.Text = "Lorrira область #2";
                        InformationServer.Text = (string)LauncherSettings["SettingsLauncher"]["DescriptonTwo"];
                        ServerTwo.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/servertwo_activated.png", UriKind.Relative));
                        break;
                }

                // Appends the MAC text of every adapter in the order GetAllNetworkInterfaces
                // returns them, with no separator. PhysicalAddress.ToString gives uppercase hex
                // without dashes. Adapters with no hardware address add an empty string, so the
                // result changes as adapters appear or disappear. Below, it is used only when the
                // volume serial equals the literal checked there.
                NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
                StringBuilder macs = new StringBuilder();

                foreach (NetworkInterface adapter in adapters)
                {
                    macs.Append(adapter.GetPhysicalAddress().ToString());
                }

                // Builds a WMI path of the form win32_logicaldisk.deviceid="C:" from the first
                // character of the Windows system folder. The serial therefore belongs to the
                // drive Windows runs from, not the game's drive. Get() fetches the instance. An
                // unavailable WMI service, or a null VolumeSerialNumber calling ToString, throws
                // into the catch.
                ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + Environment.GetFolderPath(Environment.SpecialFolder.System).Substring(0,1) + ":\"");
                disk.Get();
                SerialNumberKey = disk["VolumeSerialNumber"].ToString();

                // When the volume serial equals this literal, the MAC concatenation replaces it as
                // the machine key. Any other serial is used unchanged.
                if (SerialNumberKey == "12345678")
                {
                    SerialNumberKey = macs.ToString();
                }

                // The block-check endpoint has to answer exactly "0" for an unblocked machine. Any
                // other body disables both server cards and the start button and shows the body as
                // the block reason in red. That includes "0" followed by a newline and an empty
                // reply. A failed request throws into the catch and ends the launcher.
                string getBan = new System.Net.WebClient().DownloadString("http://api.game-portal.example/Launcher/getBan.php?hard=" + SerialNumberKey);

                if (getBan != "0")
                {
                    // Disabled elements receive no mouse input, so StartGame_MouseDown cannot fire
                    // from the start image and no server can be picked. Nothing else records the
                    // block, and the endpoint is asked again on the next load.
                    ServerOne.IsEnabled = false;
                    ServerTwo.IsEnabled = false;
                    StartGame.IsEnabled = false;
                    InformationServer.Text = "Блокировка лаунчера по причине: " + getBan;
                    InformationServer.Foreground = System.Windows.Media.Brushes.Red;
                }                

                // Writes the expected game path on every load, creating HKCU\SOFTWARE\SAMP if
                // needed. StartGame_MouseDown and timer_Tick compare the live registry value
                // against App.path + "\gta_sa.exe". This write must come before either runs, or
                // the launch comparison fails and the launcher ends.
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\SAMP").SetValue("gta_sa_exe", App.path + "\\gta_sa.exe");
            }
            catch (Exception t)
            {
                // t.ToString() carries the exception type, message and stack trace. The same text
                // is appended to the error-report URL, and the process then ends, so a window that
                // failed part-way through loading never stays open.
                MessageBox.Show(t.ToString(), "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Error);
                new System.Net.WebClient().DownloadString("http://api.game-portal.example/Launcher/handler.php?error=[Событие:LoadLauncher]" + t.ToString());
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }

        /// <summary>
        /// The launch path. It validates and stores the nickname, rechecks server status and clears
        /// leftover files. It reconciles optional files for the current ENB/VoiceChat/season
        /// combination, verifies shared plugins, map files and two archives, checks the registry
        /// path, then requests launch arguments and starts samp.exe. A failed check ends in a
        /// deleted file, a download, a warning with return, or the process being killed. Any
        /// exception from a download, hash or CheckDownload is shown, reported and also ends the
        /// process.
        /// </summary>
        private void StartGame_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                JObject LauncherSettings = JObject.Parse(LoaderPage.LauncherSettings);

                // Requires First_Last in Latin letters: one capital, then at least one lowercase
                // letter, on each side of a single underscore. "Ivan_Petrov" matches.
                // "ivan_petrov", "IvanPetrov", "Ivan_PetrovA" and "Ivan_Petrov2" all fail, show
                // the example message and stop the launch before any file work.
                Regex regexNickName = new Regex(@"^[A-Z]{1}[a-z]+_[A-Z]{1}[a-z]+$");
                Match matchNickName = regexNickName.Match(NickName.Text);

                if (matchNickName.Success)
                {
                    // A valid name is saved to the registry before the file checks. It stays saved
                    // even when a later check aborts the launch, and MainPage_Loaded reads it back
                    // next time.
                    Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\SAMP").SetValue("PlayerName", NickName.Text);
                }
                else
                {
                    MessageBox.Show("Неверно указан ник! Пример: Ivan_Petrov", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // The same status gate as on load. Repeating it here means a status the settings
                // string carries at click time is acted on even though the window has been open a
                // while. Values other than "1" and "2" let the launch continue.
                switch ((string)LauncherSettings["SettingsLauncher"]["LauncherStatus"])
                {
                    case "1":
                        MessageBox.Show("Сервер временно недоступен, подробнее на форуме или в группе вконтакте", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Warning);
                        System.Diagnostics.Process.Start("http://vk.com/game_portal");
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                        break;
                    case "2":
                        MessageBox.Show("Выполняется обновление сервера, подробнее на форуме или в группе вконтакте", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Warning);
                        System.Diagnostics.Process.Start("http://vk.com/game_portal");
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                        break;
                }

                // These leftover files are removed by relative path. Relative paths resolve
                // against the process's current directory, while the checks below use App.path.
                // File.Exists guards each deletion.
                if (File.Exists("antisleep.txt"))
                {
                    File.Delete("antisleep.txt");
                }

                if (File.Exists("anticheatexit.txt"))
                {
                    File.Delete("anticheatexit.txt");
                }

                if (File.Exists("debug.log"))
                {
                    File.Delete("debug.log");
                }

                if (File.Exists("rawvehicles.txt"))
                {
                    File.Delete("rawvehicles.txt");
                }

                if (File.Exists("pginfo.dll"))
                {
                    File.Delete("pginfo.dll");
                }

                // Four independent blocks follow, one for each ENB/VoiceChat pair: (1,1), (0,0),
                // (1,0) and (0,1). When both settings hold 0 or 1, exactly one block runs. Any
                // other stored value matches none, so no optional-file reconciliation and no
                // folder-file check happens before launch.
                if (Launcher.Properties.Settings.Default.ENB == 1 && Launcher.Properties.Settings.Default.VoiceChat == 1)
                {
                    // With ENB on, the cleo, mod_sa and Modloader folders under the game folder
                    // are removed with all their contents. Directory.Delete with true is recursive
                    // and throws if a file inside is locked, which ends the launch through the
                    // catch.
                    if (Directory.Exists(App.path + "\\cleo"))
                    {
                        Directory.Delete(App.path + "\\cleo", true);
                    }

                    if (Directory.Exists(App.path + "\\mod_sa"))
                    {
                        Directory.Delete(App.path + "\\mod_sa", true);
                    }

                    if (Directory.Exists(App.path + "\\Modloader"))
                    {
                        Directory.Delete(App.path + "\\Modloader", true);
                    }

                    // d3d9.dll is matched against a hash written in the code rather than a JSON
                    // entry. The literal appears six times in this method and twice in timer_Tick,
                    // and all eight must change together when the served file changes.
                    if (File.Exists(App.path + "\\d3d9.dll"))
                    {
                        if ("48890ea8fad555838ff430d7b4b5376d" != HashToMD5(App.path + "\\d3d9.dll"))
                        {
                            // DownloadFile overwrites the existing file in place. CheckDownload
                            // then hashes the new copy and deletes it on mismatch, throwing so the
                            // launch stops.
                            new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/d3d9.dll", App.path + "\\d3d9.dll");
                            CheckDownload(App.path + "\\d3d9.dll", "48890ea8fad555838ff430d7b4b5376d");
                        }

                    }
                    else
                    {
                        // When the file is absent it is fetched unconditionally, then verified the
                        // same way as a replaced copy.
                        new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/d3d9.dll", App.path + "\\d3d9.dll");
                        CheckDownload(App.path + "\\d3d9.dll", "48890ea8fad555838ff430d7b4b5376d");
                    }

                    if (File.Exists(App.path + "\\plugin_Voice.asi"))
                    {
                        // Expected plugin hashes come from top-level JSON keys named exactly like
                        // the file. plugin_Voice.asi is kept on disk in this combination because
                        // VoiceChat is on.
                        if ((string)LauncherSettings["plugin_Voice.asi"] != HashToMD5(App.path + "\\plugin_Voice.asi"))
                        {
                            new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/plugin_Voice.asi", App.path + "\\plugin_Voice.asi");
                            CheckDownload(App.path + "\\plugin_Voice.asi", (string)LauncherSettings["plugin_Voice.asi"]);
                        }
                    }
                    else
                    {
                        new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/plugin_Voice.asi", App.path + "\\plugin_Voice.asi");
                        CheckDownload(App.path + "\\plugin_Voice.asi", (string)LauncherSettings["plugin_Voice.asi"]);
                    }

                    // The season comes from SettingsLauncher.SeasonTime. Only "Winter" and
                    // "Summer" are handled. Any other value, including null, skips both the
                    // seasonal files and the folder-file check for this combination.
                    if ((string)LauncherSettings["SettingsLauncher"]["SeasonTime"] == "Winter")
                    {
                        // Winter keeps three extra files present: plugin_Snegopad.cs, verified
                        // through CheckDownload, and the two snowfx files below.
                        if (File.Exists(App.path + "\\plugin_Snegopad.cs"))
                        {
                            if ((string)LauncherSettings["plugin_Snegopad.cs"] != HashToMD5(App.path + "\\plugin_Snegopad.cs"))
                            {
                                new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/plugin_Snegopad.cs", App.path + "\\plugin_Snegopad.cs");
                                CheckDownload(App.path + "\\plugin_Snegopad.cs", (string)LauncherSettings["plugin_Snegopad.cs"]);
                            }
                        }
                        else
                        {
                            new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/plugin_Snegopad.cs", App.path + "\\plugin_Snegopad.cs");
                            CheckDownload(App.path + "\\plugin_Snegopad.cs", (string)LauncherSettings["plugin_Snegopad.cs"]);
                        }

                        // The snowfx files are fetched when missing or when their content hash
                        // differs. Unlike the plugins, they are not passed to CheckDownload, so
                        // whatever the download delivers is kept without a second hash check.
                        if (File.Exists(App.path + "\\snowfx-frost.s"))
                        {
                            if ((string)LauncherSettings["snowfx-frost.s"] != HashToMD5(App.path + "\\snowfx-frost.s"))
                            {
                                new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/snowfx-frost.s", App.path + "\\snowfx-frost.s");
                            }
                        }
                        else
                        {
                            new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/snowfx-frost.s", App.path + "\\snowfx-frost.s");
                        }

                        if (File.Exists(App.path + "\\snowfx-snow.s"))
                        {
                            if ((string)LauncherSettings["snowfx-snow.s"] != HashToMD5(App.path + "\\snowfx-snow.s"))
                            {
                                new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/snowfx-snow.s", App.path + "\\snowfx-snow.s");
                            }
                        }
                        else
                        {
                            new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/snowfx-snow.s", App.path + "\\snowfx-snow.s");
                        }

                        // The names expected at the top of the game folder for ENB on, voice on,
                        // Winter. d3d9.dll, plugin_Voice.asi and the three winter files are in the
                        // list. Every entry must exist, and no other top-level file may exist.
                        // Subfolders are not compared, because GetFiles returns files only.
                        var allowedFiles = new[]{"audio.asi","bass.dll","basswasapi.dll","bass_fx.dll","chandling_offsets.ini","Chat.png","cleo.log","d3d9.dll","d3dx9_25.dll","d3dx9_26.dll","d3dx9_33.dll","d3dx9_40.dll","DSOUND.dll","eax.dll","enbpalette.bmp","enbseries.ini","FirstPerson.cfg","FirstPerson.sp","gta.asi","gtaweap3.ttf","gta_sa.exe","GUI.fp","Hooks.asi","Launch32.dll","Launch64.dll","Launcher.exe","mouse.png","mousefix.asi","Newtonsoft.Json.dll","ogg.dll","plugin_AntiCrasher.cs","plugin_Cleo.asi","plugin_Custom.asi","plugin_Handling.asi","plugin_HudFix.cs","plugin_MemoryFix.cs","plugin_NormalMapFix.asi","plugin_Radar.asi","plugin_SAMPGraphicRestore.asi","plugin_Snegopad.cs","plugin_Svetofor.cs","plugin_Train.cs","plugin_Voice.asi","rcon.exe","samp.asi","samp.dll","samp.exe","samp.saa","samparc.dll","sampaux3.ttf","sampgui.png","snowfx-frost.s","snowfx-snow.s","samp_debug.exe","stream.ini","StreamMemFix.asi","update.exe","vorbis.dll","vorbisFile.dll","vorbisHooked.dll"};
                        // GetFiles is not recursive, so only names directly in App.path take part.
                        // Except uses the default case-sensitive string comparer. A file saved as
                        // D3D9.dll therefore counts both as missing d3d9.dll and as an extra file,
                        // even though Windows treats the two names as the same file.
                        var actualFiles = new DirectoryInfo(App.path).GetFiles().Select(f => f.Name);

                        // missingFiles holds expected names absent from the folder, and newFiles
                        // holds present names absent from the list. Both are lazy LINQ queries, so
                        // Any and foreach each re-run the set difference and the folder
                        // enumeration. That is cheap for about sixty names.
                        var missingFiles = allowedFiles.Except(actualFiles);
                        var newFiles = actualFiles.Except(allowedFiles);

                        var missingFilesBuilder = new System.Text.StringBuilder();

                        // Missing names are checked first. The launcher is killed after that
                        // message, so a folder with both missing and extra files shows only the
                        // missing list on each run until it is complete.
                        if (missingFiles.Any())
                        {
                            foreach (var missingFile in missingFiles)
                            {
                                missingFilesBuilder.AppendLine(missingFile);
                            }
                            // Concatenating the StringBuilder calls its ToString, giving one name
                            // per line followed by a blank line inside the message.
                            MessageBox.Show("В сборке отсуствует/отсуствуют файл(ы): \n\n" + missingFilesBuilder.AppendLine() + "\nДобавьте файл(ы) и повторите попытку!\nФайлы можно найти тут: https://game-portal.example/dl", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Error);
                            System.Diagnostics.Process.GetCurrentProcess().Kill();
                            return;
                        }

                        // Reached only when nothing is missing. The shared builder is still empty
                        // at this point, because a non-empty missing list would already have ended
                        // the process.
                        if (newFiles.Any())
                        {
                            foreach (var extraFile in newFiles)
                            {
                                missingFilesBuilder.AppendLine(extraFile);
                            }
                            MessageBox.Show("В сборке присуствует/присуствуют лишние файл(ы): \n\n" + missingFilesBuilder.AppendLine() + "\nУдалите указанный(е) файл(ы) и повторите попытку!", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Error);
                            System.Diagnostics.Process.GetCurrentProcess().Kill();
                            return;
                        }
                    }
                    else if ((string)LauncherSettings["SettingsLauncher"]["SeasonTime"] == "Summer")
                    {
                        // Summer deletes the three winter-only files before the folder scan, so
                        // they are not reported as extra when the current directory is the game
                        // folder. These paths are relative, unlike App.path in the scan.
                        if (File.Exists("snowfx-snow.s"))
                        {
                            File.Delete("snowfx-snow.s");
                        }

                        if (File.Exists("snowfx-frost.s"))
                        {
                            File.Delete("snowfx-frost.s");
                        }

                        if (File.Exists("plugin_Snegopad.cs"))
                        {
                            File.Delete("plugin_Snegopad.cs");
                        }

                        // The Summer list is the Winter list without plugin_Snegopad.cs and the
                        // two snowfx files. d3d9.dll and plugin_Voice.asi stay required because
                        // both features are on.
                        var allowedFiles = new[]{"audio.asi","bass.dll","basswasapi.dll","bass_fx.dll","chandling_offsets.ini","Chat.png","cleo.log","d3d9.dll","d3dx9_25.dll","d3dx9_26.dll","d3dx9_33.dll","d3dx9_40.dll","DSOUND.dll","eax.dll","enbpalette.bmp","enbseries.ini","FirstPerson.cfg","FirstPerson.sp","gta.asi","gtaweap3.ttf","gta_sa.exe","GUI.fp","Hooks.asi","Launch32.dll","Launch64.dll","Launcher.exe","mouse.png","mousefix.asi","Newtonsoft.Json.dll","ogg.dll","plugin_AntiCrasher.cs","plugin_Cleo.asi","plugin_Custom.asi","plugin_Handling.asi","plugin_HudFix.cs","plugin_MemoryFix.cs","plugin_NormalMapFix.asi","plugin_Radar.asi","plugin_SAMPGraphicRestore.asi","plugin_Svetofor.cs","plugin_Train.cs","plugin_Voice.asi","rcon.exe","samp.asi","samp.dll","samp.exe","samp.saa","samparc.dll","sampaux3.ttf","sampgui.png","samp_debug.exe","stream.ini","StreamMemFix.asi","update.exe","vorbis.dll","vorbisFile.dll","vorbisHooked.dll"};
                        var actualFiles = new DirectoryInfo(App.path).GetFiles().Select(f => f.Name);

                        var missingFiles = allowedFiles.Except(actualFiles);
                        var newFiles = actualFiles.Except(allowedFiles);

                        var missingFilesBuilder = new System.Text.StringBuilder();

                        if (missingFiles.Any())
                        {
                            foreach (var missingFile in missingFiles)
                            {
                                missingFilesBuilder.AppendLine(missingFile);
                            }
                            MessageBox.Show("В сборке отсуствует/отсуствуют файл(ы): \n\n" + missingFilesBuilder.AppendLine() + "\nДобавьте файл(ы) и повторите попытку!\nФайлы можно найти тут: https://game-portal.example/dl", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Error);
                            System.Diagnostics.Process.GetCurrentProcess().Kill();
                            return;
                        }

                        if (newFiles.Any())
                        {
                            foreach (var extraFile in newFiles)
                            {
                                missingFilesBuilder.AppendLine(extraFile);
                            }
                            MessageBox.Show("В сборке присуствует/присуствуют лишние файл(ы): \n\n" + missingFilesBuilder.AppendLine() + "\nУдалите указанный(е) файл(ы) и повторите попытку!", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Error);
                            System.Diagnostics.Process.GetCurrentProcess().Kill();
                            return;
                        }
                    }
                }

                // Both features off: d3d9.dll and plugin_Voice.asi are deleted from the game
                // folder, and the cleo, mod_sa and Modloader folders are left alone. The deletions
                // come before the folder check, whose lists for this combination omit both files.
                if (Launcher.Properties.Settings.Default.ENB == 0 && Launcher.Properties.Settings.Default.VoiceChat == 0)
                {
                    if (File.Exists(App.path + "\\d3d9.dll"))
                    {
                        File.Delete(App.path + "\\d3d9.dll");
                    }

                    if (File.Exists(App.path + "\\plugin_Voice.asi"))
                    {
                        File.Delete(App.path + "\\plugin_Voice.asi");
                    }

                    // The seasonal handling matches the (1,1) block: Winter ensures the three
                    // winter files, and Summer deletes them by relative path.
                    if ((string)LauncherSettings["SettingsLauncher"]["SeasonTime"] == "Winter")
                    {
                        if (File.Exists(App.path + "\\plugin_Snegopad.cs"))
                        {
                            if ((string)LauncherSettings["plugin_Snegopad.cs"] != HashToMD5(App.path + "\\plugin_Snegopad.cs"))
                            {
                                new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/plugin_Snegopad.cs", App.path + "\\plugin_Snegopad.cs");
                                CheckDownload(App.path + "\\plugin_Snegopad.cs", (string)LauncherSettings["plugin_Snegopad.cs"]);
                            }

                        }
                        else
                        {
                            new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/plugin_Snegopad.cs", App.path + "\\plugin_Snegopad.cs");
                            CheckDownload(App.path + "\\plugin_Snegopad.cs", (string)LauncherSettings["plugin_Snegopad.cs"]);
                        }

                        if (File.Exists(App.path + "\\snowfx-frost.s"))
                        {
                            if ((string)LauncherSettings["snowfx-frost.s"] != HashToMD5(App.path + "\\snowfx-frost.s"))
                            {
                                new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/snowfx-frost.s", App.path + "\\snowfx-frost.s");
                            }
                        }
                        else
                        {
                            new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/snowfx-frost.s", App.path + "\\snowfx-frost.s");
                        }

                        if (File.Exists(App.path + "\\snowfx-snow.s"))
                        {
                            if ((string)LauncherSettings["snowfx-snow.s"] != HashToMD5(App.path + "\\snowfx-snow.s"))
                            {
                                new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/snowfx-snow.s", App.path + "\\snowfx-snow.s");
                            }
                        }
                        else
                        {
                            new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/snowfx-snow.s", App.path + "\\snowfx-snow.s");
                        }

                        // The Winter list without d3d9.dll and plugin_Voice.asi, matching what
                        // this combination just deleted.
                        var allowedFiles = new[]{"audio.asi","bass.dll","basswasapi.dll","bass_fx.dll","chandling_offsets.ini","Chat.png","cleo.log","d3dx9_25.dll","d3dx9_26.dll","d3dx9_33.dll","d3dx9_40.dll","DSOUND.dll","eax.dll","enbpalette.bmp","enbseries.ini","FirstPerson.cfg","FirstPerson.sp","gta.asi","gtaweap3.ttf","gta_sa.exe","GUI.fp","Hooks.asi","Launch32.dll","Launch64.dll","Launcher.exe","mouse.png","mousefix.asi","Newtonsoft.Json.dll","ogg.dll","plugin_AntiCrasher.cs","plugin_Cleo.asi","plugin_Custom.asi","plugin_Handling.asi","plugin_HudFix.cs","plugin_MemoryFix.cs","plugin_NormalMapFix.asi","plugin_Radar.asi","plugin_SAMPGraphicRestore.asi","plugin_Snegopad.cs","plugin_Svetofor.cs","plugin_Train.cs","rcon.exe","samp.asi","samp.dll","samp.exe","samp.saa","samparc.dll","sampaux3.ttf","sampgui.png","snowfx-frost.s","snowfx-snow.s","samp_debug.exe","stream.ini","StreamMemFix.asi","update.exe","vorbis.dll","vorbisFile.dll","vorbisHooked.dll"};
                        var actualFiles = new DirectoryInfo(App.path).GetFiles().Select(f => f.Name);

                        // Again a case-sensitive, top-level-only comparison. Any file left behind
                        // that is not in this list stops the launch with the extra-file message.
                        var missingFiles = allowedFiles.Except(actualFiles);
                        var newFiles = actualFiles.Except(allowedFiles);

                        var missingFilesBuilder = new System.Text.StringBuilder();

                        if (missingFiles.Any())
                        {
                            foreach (var missingFile in missingFiles)
                            {
                                missingFilesBuilder.AppendLine(missingFile);
                            }
                            MessageBox.Show("В сборке отсуствует/отсуствуют файл(ы): \n\n" + missingFilesBuilder.AppendLine() + "\nДобавьте файл(ы) и повторите попытку!\nФайлы можно найти тут: https://game-portal.example/dl", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Error);
                            System.Diagnostics.Process.GetCurrentProcess().Kill();
                            return;
                        }

                        if (newFiles.Any())
                        {
                            foreach (var extraFile in newFiles)
                            {
                                missingFilesBuilder.AppendLine(extraFile);
                            }
                            MessageBox.Show("В сборке присуствует/присуствуют лишние файл(ы): \n\n" + missingFilesBuilder.AppendLine() + "\nУдалите указанный(е) файл(ы) и повторите попытку!", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Error);
                            System.Diagnostics.Process.GetCurrentProcess().Kill();
                            return;
                        }
                    }
                    else if ((string)LauncherSettings["SettingsLauncher"]["SeasonTime"] == "Summer")
                    {
                        // As in the other Summer branches, the winter files are removed before the
                        // scan so they do not count as extra.
                        if (File.Exists("snowfx-snow.s"))
                        {
                            File.Delete("snowfx-snow.s");
                        }

                        if (File.Exists("snowfx-frost.s"))
                        {
                            File.Delete("snowfx-frost.s");
                        }

                        if (File.Exists("plugin_Snegopad.cs"))
                        {
                            File.Delete("plugin_Snegopad.cs");
                        }

                        // The Summer list for both features off: no d3d9.dll, no plugin_Voice.asi
                        // and no winter files.
                        var allowedFiles = new[]{"audio.asi","bass.dll","basswasapi.dll","bass_fx.dll","chandling_offsets.ini","Chat.png","cleo.log","d3dx9_25.dll","d3dx9_26.dll","d3dx9_33.dll","d3dx9_40.dll","DSOUND.dll","eax.dll","enbpalette.bmp","enbseries.ini","FirstPerson.cfg","FirstPerson.sp","gta.asi","gtaweap3.ttf","gta_sa.exe","GUI.fp","Hooks.asi","Launch32.dll","Launch64.dll","Launcher.exe","mouse.png","mousefix.asi","Newtonsoft.Json.dll","ogg.dll","plugin_AntiCrasher.cs","plugin_Cleo.asi","plugin_Custom.asi","plugin_Handling.asi","plugin_HudFix.cs","plugin_MemoryFix.cs","plugin_NormalMapFix.asi","plugin_Radar.asi","plugin_SAMPGraphicRestore.asi","plugin_Svetofor.cs","plugin_Train.cs","rcon.exe","samp.asi","samp.dll","samp.exe","samp.saa","samparc.dll","sampaux3.ttf","sampgui.png","samp_debug.exe","stream.ini","StreamMemFix.asi","update.exe","vorbis.dll","vorbisFile.dll","vorbisHooked.dll"};
                        var actualFiles = new DirectoryInfo(App.path).GetFiles().Select(f => f.Name);

                        var missingFiles = allowedFiles.Except(actualFiles);
                        var newFiles = actualFiles.Except(allowedFiles);

                        var missingFilesBuilder = new System.Text.StringBuilder();

                        if (missingFiles.Any())
                        {
                            foreach (var missingFile in missingFiles)
                            {
                                missingFilesBuilder.AppendLine(missingFile);
                            }
                            MessageBox.Show("В сборке отсуствует/отсуствуют файл(ы): \n\n" + missingFilesBuilder.AppendLine() + "\nДобавьте файл(ы) и повторите попытку!\nФайлы можно найти тут: https://game-portal.example/dl", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Error);
                            System.Diagnostics.Process.GetCurrentProcess().Kill();
                            return;
                        }

                        if (newFiles.Any())
                        {
                            foreach (var extraFile in newFiles)
                            {
                                missingFilesBuilder.AppendLine(extraFile);
                            }
                            MessageBox.Show("В сборке присуствует/присуствуют лишние файл(ы): \n\n" + missingFilesBuilder.AppendLine() + "\nУдалите указанный(е) файл(ы) и повторите попытку!", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Error);
                            System.Diagnostics.Process.GetCurrentProcess().Kill();
                            return;
                        }
                    }
                }

                // ENB on, voice off: the same folder removal and d3d9.dll handling as the (1,1)
                // block, while plugin_Voice.asi is deleted instead of verified.
                if (Launcher.Properties.Settings.Default.ENB == 1 && Launcher.Properties.Settings.Default.VoiceChat == 0)
                {
                    if (Directory.Exists(App.path + "\\cleo"))
                    {
                        Directory.Delete(App.path + "\\cleo", true);
                    }

                    if (Directory.Exists(App.path + "\\mod_sa"))
                    {
                        Directory.Delete(App.path + "\\mod_sa", true);
                    }

                    if (Directory.Exists(App.path + "\\Modloader"))
                    {
                        Directory.Delete(App.path + "\\Modloader", true);
                    }

                    // d3d9.dll is verified against the same literal hash as in the (1,1) block,
                    // and a mismatching or missing copy is fetched and checked with CheckDownload.
                    if (File.Exists(App.path + "\\d3d9.dll"))
                    {
                        if ("48890ea8fad555838ff430d7b4b5376d" != HashToMD5(App.path + "\\d3d9.dll"))
                        {
                            new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/d3d9.dll", App.path + "\\d3d9.dll");
                            CheckDownload(App.path + "\\d3d9.dll", "48890ea8fad555838ff430d7b4b5376d");
                        }

                    }
                    else
                    {
                        new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/d3d9.dll", App.path + "\\d3d9.dll");
                        CheckDownload(App.path + "\\d3d9.dll", "48890ea8fad555838ff430d7b4b5376d");
                    }

                    // Removing the voice plugin here matters for the check below. The lists for
                    // this combination omit it, so a remaining copy would count as extra.
                    if (File.Exists(App.path + "\\plugin_Voice.asi"))
                    {
                        File.Delete(App.path + "\\plugin_Voice.asi");
                    }

                    // Seasonal files are handled exactly as in the other combinations.
                    if ((string)LauncherSettings["SettingsLauncher"]["SeasonTime"] == "Winter")
                    {
                        if (File.Exists(App.path + "\\plugin_Snegopad.cs"))
                        {
                            if ((string)LauncherSettings["plugin_Snegopad.cs"] != HashToMD5(App.path + "\\plugin_Snegopad.cs"))
                            {
                                new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/plugin_Snegopad.cs", App.path + "\\plugin_Snegopad.cs");
                                CheckDownload(App.path + "\\plugin_Snegopad.cs", (string)LauncherSettings["plugin_Snegopad.cs"]);
                            }
                        }
                        else
                        {
                            new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/plugin_Snegopad.cs", App.path + "\\plugin_Snegopad.cs");
                            CheckDownload(App.path + "\\plugin_Snegopad.cs", (string)LauncherSettings["plugin_Snegopad.cs"]);
                        }

                        if (File.Exists(App.path + "\\snowfx-frost.s"))
                        {
                            if ((string)LauncherSettings["snowfx-frost.s"] != HashToMD5(App.path + "\\snowfx-frost.s"))
                            {
                                new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/snowfx-frost.s", App.path + "\\snowfx-frost.s");
                            }
                        }
                        else
                        {
                            new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/snowfx-frost.s", App.path + "\\snowfx-frost.s");
                        }

                        if (File.Exists(App.path + "\\snowfx-snow.s"))
                        {
                            if ((string)LauncherSettings["snowfx-snow.s"] != HashToMD5(App.path + "\\snowfx-snow.s"))
                            {
                                new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/snowfx-snow.s", App.path + "\\snowfx-snow.s");
                            }
                        }
                        else
                        {
                            new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/snowfx-snow.s", App.path + "\\snowfx-snow.s");
                        }

                        // Includes d3d9.dll and the winter files but not plugin_Voice.asi.
                        var allowedFiles = new[]{"audio.asi","bass.dll","basswasapi.dll","bass_fx.dll","chandling_offsets.ini","Chat.png","cleo.log","d3d9.dll","d3dx9_25.dll","d3dx9_26.dll","d3dx9_33.dll","d3dx9_40.dll","DSOUND.dll","eax.dll","enbpalette.bmp","enbseries.ini","FirstPerson.cfg","FirstPerson.sp","gta.asi","gtaweap3.ttf","gta_sa.exe","GUI.fp","Hooks.asi","Launch32.dll","Launch64.dll","Launcher.exe","mouse.png","mousefix.asi","Newtonsoft.Json.dll","ogg.dll","plugin_AntiCrasher.cs","plugin_Cleo.asi","plugin_Custom.asi","plugin_Handling.asi","plugin_HudFix.cs","plugin_MemoryFix.cs","plugin_NormalMapFix.asi","plugin_Radar.asi","plugin_SAMPGraphicRestore.asi","plugin_Snegopad.cs","plugin_Svetofor.cs","plugin_Train.cs","rcon.exe","samp.asi","samp.dll","samp.exe","samp.saa","samparc.dll","sampaux3.ttf","sampgui.png","snowfx-frost.s","snowfx-snow.s","samp_debug.exe","stream.ini","StreamMemFix.asi","update.exe","vorbis.dll","vorbisFile.dll","vorbisHooked.dll"};
                        var actualFiles = new DirectoryInfo(App.path).GetFiles().Select(f => f.Name);

                        var missingFiles = allowedFiles.Except(actualFiles);
                        var newFiles = actualFiles.Except(allowedFiles);

                        var missingFilesBuilder = new System.Text.StringBuilder();

                        if (missingFiles.Any())
                        {
                            foreach (var missingFile in missingFiles)
                            {
                                missingFilesBuilder.AppendLine(missingFile);
                            }
                            MessageBox.Show("В сборке отсуствует/отсуствуют файл(ы): \n\n" + missingFilesBuilder.AppendLine() + "\nДобавьте файл(ы) и повторите попытку!\nФайлы можно найти тут: https://game-portal.example/dl", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Error);
                            System.Diagnostics.Process.GetCurrentProcess().Kill();
                            return;
                        }

                        if (newFiles.Any())
                        {
                            foreach (var extraFile in newFiles)
                            {
                                missingFilesBuilder.AppendLine(extraFile);
                            }
                            MessageBox.Show("В сборке присуствует/присуствуют лишние файл(ы): \n\n" + missingFilesBuilder.AppendLine() + "\nУдалите указанный(е) файл(ы) и повторите попытку!", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Error);
                            System.Diagnostics.Process.GetCurrentProcess().Kill();
                            return;
                        }
                    }
                    else if ((string)LauncherSettings["SettingsLauncher"]["SeasonTime"] == "Summer")
                    {
                        // Summer cleanup by relative path, as elsewhere.
                        if (File.Exists("snowfx-snow.s"))
                        {
                            File.Delete("snowfx-snow.s");
                        }

                        if (File.Exists("snowfx-frost.s"))
                        {
                            File.Delete("snowfx-frost.s");
                        }

                        if (File.Exists("plugin_Snegopad.cs"))
                        {
                            File.Delete("plugin_Snegopad.cs");
                        }

                        // Includes d3d9.dll but neither plugin_Voice.asi nor the winter files.
                        var allowedFiles = new[]{"audio.asi","bass.dll","basswasapi.dll","bass_fx.dll","chandling_offsets.ini","Chat.png","cleo.log","d3d9.dll","d3dx9_25.dll","d3dx9_26.dll","d3dx9_33.dll","d3dx9_40.dll","DSOUND.dll","eax.dll","enbpalette.bmp","enbseries.ini","FirstPerson.cfg","FirstPerson.sp","gta.asi","gtaweap3.ttf","gta_sa.exe","GUI.fp","Hooks.asi","Launch32.dll","Launch64.dll","Launcher.exe","mouse.png","mousefix.asi","Newtonsoft.Json.dll","ogg.dll","plugin_AntiCrasher.cs","plugin_Cleo.asi","plugin_Custom.asi","plugin_Handling.asi","plugin_HudFix.cs","plugin_MemoryFix.cs","plugin_NormalMapFix.asi","plugin_Radar.asi","plugin_SAMPGraphicRestore.asi","plugin_Svetofor.cs","plugin_Train.cs","rcon.exe","samp.asi","samp.dll","samp.exe","samp.saa","samparc.dll","sampaux3.ttf","sampgui.png","samp_debug.exe","stream.ini","StreamMemFix.asi","update.exe","vorbis.dll","vorbisFile.dll","vorbisHooked.dll"};
                        var actualFiles = new DirectoryInfo(App.path).GetFiles().Select(f => f.Name);

                        var missingFiles = allowedFiles.Except(actualFiles);
                        var newFiles = actualFiles.Except(allowedFiles);

                        var missingFilesBuilder = new System.Text.StringBuilder();

                        if (missingFiles.Any())
                        {
                            foreach (var missingFile in missingFiles)
                            {
                                missingFilesBuilder.AppendLine(missingFile);
                            }
                            MessageBox.Show("В сборке отсуствует/отсуствуют файл(ы): \n\n" + missingFilesBuilder.AppendLine() + "\nДобавьте файл(ы) и повторите попытку!\nФайлы можно найти тут: https://game-portal.example/dl", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Error);
                            System.Diagnostics.Process.GetCurrentProcess().Kill();
                            return;
                        }

                        if (newFiles.Any())
                        {
                            foreach (var extraFile in newFiles)
                            {
                                missingFilesBuilder.AppendLine(extraFile);
                            }
                            MessageBox.Show("В сборке присуствует/присуствуют лишние файл(ы): \n\n" + missingFilesBuilder.AppendLine() + "\nУдалите указанный(е) файл(ы) и повторите попытку!", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Error);
                            System.Diagnostics.Process.GetCurrentProcess().Kill();
                            return;
                        }
                    }
                }

                // Voice on, ENB off: d3d9.dll is deleted and plugin_Voice.asi is kept at its JSON
                // hash. The cleo, mod_sa and Modloader folders are not touched in this
                // combination.
                if (Launcher.Properties.Settings.Default.ENB == 0 && Launcher.Properties.Settings.Default.VoiceChat == 1)
                {
                    if (File.Exists(App.path + "\\d3d9.dll"))
                    {
                        File.Delete(App.path + "\\d3d9.dll");
                    }

                    // The voice plugin is verified with CheckDownload after any download, so a
                    // mismatching copy from the server stops the launch.
                    if (File.Exists(App.path + "\\plugin_Voice.asi"))
                    {
                        if ((string)LauncherSettings["plugin_Voice.asi"] != HashToMD5(App.path + "\\plugin_Voice.asi"))
                        {
                            new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/plugin_Voice.asi", App.path + "\\plugin_Voice.asi");
                            CheckDownload(App.path + "\\plugin_Voice.asi", (string)LauncherSettings["plugin_Voice.asi"]);
                        }
                    }
                    else
                    {
                        new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/plugin_Voice.asi", App.path + "\\plugin_Voice.asi");
                        CheckDownload(App.path + "\\plugin_Voice.asi", (string)LauncherSettings["plugin_Voice.asi"]);
                    }

                    // Seasonal handling matches the other combinations.
                    if ((string)LauncherSettings["SettingsLauncher"]["SeasonTime"] == "Winter")
                    {
                        if (File.Exists(App.path + "\\plugin_Snegopad.cs"))
                        {
                            if ((string)LauncherSettings["plugin_Snegopad.cs"] != HashToMD5(App.path + "\\plugin_Snegopad.cs"))
                            {
                                new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/plugin_Snegopad.cs", App.path + "\\plugin_Snegopad.cs");
                                CheckDownload(App.path + "\\plugin_Snegopad.cs", (string)LauncherSettings["plugin_Snegopad.cs"]);
                            }
                        }
                        else
                        {
                            new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/plugin_Snegopad.cs", App.path + "\\plugin_Snegopad.cs");
                            CheckDownload(App.path + "\\plugin_Snegopad.cs", (string)LauncherSettings["plugin_Snegopad.cs"]);
                        }

                        if (File.Exists(App.path + "\\snowfx-frost.s"))
                        {
                            if ((string)LauncherSettings["snowfx-frost.s"] != HashToMD5(App.path + "\\snowfx-frost.s"))
                            {
                                new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/snowfx-frost.s", App.path + "\\snowfx-frost.s");
                            }
                        }
                        else
                        {
                            new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/snowfx-frost.s", App.path + "\\snowfx-frost.s");
                        }

                        if (File.Exists(App.path + "\\snowfx-snow.s"))
                        {
                            if ((string)LauncherSettings["snowfx-snow.s"] != HashToMD5(App.path + "\\snowfx-snow.s"))
                            {
                                new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/snowfx-snow.s", App.path + "\\snowfx-snow.s");
                            }
                        }
                        else
                        {
                            new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/snowfx-snow.s", App.path + "\\snowfx-snow.s");
                        }

                        // Includes plugin_Voice.asi and the winter files but not d3d9.dll.
                        var allowedFiles = new[]{"audio.asi","bass.dll","basswasapi.dll","bass_fx.dll","chandling_offsets.ini","Chat.png","cleo.log","d3dx9_25.dll","d3dx9_26.dll","d3dx9_33.dll","d3dx9_40.dll","DSOUND.dll","eax.dll","enbpalette.bmp","enbseries.ini","FirstPerson.cfg","FirstPerson.sp","gta.asi","gtaweap3.ttf","gta_sa.exe","GUI.fp","Hooks.asi","Launch32.dll","Launch64.dll","Launcher.exe","mouse.png","mousefix.asi","Newtonsoft.Json.dll","ogg.dll","plugin_AntiCrasher.cs","plugin_Cleo.asi","plugin_Custom.asi","plugin_Handling.asi","plugin_HudFix.cs","plugin_MemoryFix.cs","plugin_NormalMapFix.asi","plugin_Radar.asi","plugin_SAMPGraphicRestore.asi","plugin_Snegopad.cs","plugin_Svetofor.cs","plugin_Train.cs","plugin_Voice.asi","rcon.exe","samp.asi","samp.dll","samp.exe","samp.saa","samparc.dll","sampaux3.ttf","sampgui.png","snowfx-frost.s","snowfx-snow.s","samp_debug.exe","stream.ini","StreamMemFix.asi","update.exe","vorbis.dll","vorbisFile.dll","vorbisHooked.dll"};
                        var actualFiles = new DirectoryInfo(App.path).GetFiles().Select(f => f.Name);

                        var missingFiles = allowedFiles.Except(actualFiles);
                        var newFiles = actualFiles.Except(allowedFiles);

                        var missingFilesBuilder = new System.Text.StringBuilder();

                        if (missingFiles.Any())
                        {
                            foreach (var missingFile in missingFiles)
                            {
                                missingFilesBuilder.AppendLine(missingFile);
                            }
                            MessageBox.Show("В сборке отсуствует/отсуствуют файл(ы): \n\n" + missingFilesBuilder.AppendLine() + "\nДобавьте файл(ы) и повторите попытку!\nФайлы можно найти тут: https://game-portal.example/dl", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Error);
                            System.Diagnostics.Process.GetCurrentProcess().Kill();
                            return;
                        }

                        if (newFiles.Any())
                        {
                            foreach (var extraFile in newFiles)
                            {
                                missingFilesBuilder.AppendLine(extraFile);
                            }
                            MessageBox.Show("В сборке присуствует/присуствуют лишние файл(ы): \n\n" + missingFilesBuilder.AppendLine() + "\nУдалите указанный(е) файл(ы) и повторите попытку!", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Error);
                            System.Diagnostics.Process.GetCurrentProcess().Kill();
                            return;
                        }
                    }
                    else if ((string)LauncherSettings["SettingsLauncher"]["SeasonTime"] == "Summer")
                    {
                        // Summer cleanup of the three winter files by relative path.
                        if (File.Exists("snowfx-snow.s"))
                        {
                            File.Delete("snowfx-snow.s");
                        }

                        if (File.Exists("snowfx-frost.s"))
                        {
                            File.Delete("snowfx-frost.s");
                        }

                        if (File.Exists("plugin_Snegopad.cs"))
                        {
                            File.Delete("plugin_Snegopad.cs");
                        }

                        // Includes plugin_Voice.asi but neither d3d9.dll nor the winter files.
                        var allowedFiles = new[]{"audio.asi","bass.dll","basswasapi.dll","bass_fx.dll","chandling_offsets.ini","Chat.png","cleo.log","d3dx9_25.dll","d3dx9_26.dll","d3dx9_33.dll","d3dx9_40.dll","DSOUND.dll","eax.dll","enbpalette.bmp","enbseries.ini","FirstPerson.cfg","FirstPerson.sp","gta.asi","gtaweap3.ttf","gta_sa.exe","GUI.fp","Hooks.asi","Launch32.dll","Launch64.dll","Launcher.exe","mouse.png","mousefix.asi","Newtonsoft.Json.dll","ogg.dll","plugin_AntiCrasher.cs","plugin_Cleo.asi","plugin_Custom.asi","plugin_Handling.asi","plugin_HudFix.cs","plugin_MemoryFix.cs","plugin_NormalMapFix.asi","plugin_Radar.asi","plugin_SAMPGraphicRestore.asi","plugin_Svetofor.cs","plugin_Train.cs","plugin_Voice.asi","rcon.exe","samp.asi","samp.dll","samp.exe","samp.saa","samparc.dll","sampaux3.ttf","sampgui.png","samp_debug.exe","stream.ini","StreamMemFix.asi","update.exe","vorbis.dll","vorbisFile.dll","vorbisHooked.dll"};
                        var actualFiles = new DirectoryInfo(App.path).GetFiles().Select(f => f.Name);

                        var missingFiles = allowedFiles.Except(actualFiles);
                        var newFiles = actualFiles.Except(allowedFiles);

                        var missingFilesBuilder = new System.Text.StringBuilder();

                        if (missingFiles.Any())
                        {
                            foreach (var missingFile in missingFiles)
                            {
                                missingFilesBuilder.AppendLine(missingFile);
                            }
                            MessageBox.Show("В сборке отсуствует/отсуствуют файл(ы): \n\n" + missingFilesBuilder.AppendLine() + "\nДобавьте файл(ы) и повторите попытку!\nФайлы можно найти тут: https://game-portal.example/dl", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Error);
                            System.Diagnostics.Process.GetCurrentProcess().Kill();
                            return;
                        }

                        if (newFiles.Any())
                        {
                            foreach (var extraFile in newFiles)
                            {
                                missingFilesBuilder.AppendLine(extraFile);
                            }
                            MessageBox.Show("В сборке присуствует/присуствуют лишние файл(ы): \n\n" + missingFilesBuilder.AppendLine() + "\nУдалите указанный(е) файл(ы) и повторите попытку!", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Error);
                            System.Diagnostics.Process.GetCurrentProcess().Kill();
                            return;
                        }
                    }
                }

                // CustomSAA2 files are refreshed only when already present; a missing one is
                // neither fetched nor reported. The JSON keys use forward slashes while disk paths
                // use backslashes. handling.cfg is compared by content hash, and the two files
                // below only by HashFileLength. Their JSON values must therefore be length hashes,
                // not content hashes.
                if (File.Exists(App.path + "\\CustomSAA2\\handling.cfg"))
                {
                    if ((string)LauncherSettings["CustomSAA2/handling.cfg"] != HashToMD5(App.path + "\\CustomSAA2\\handling.cfg"))
                    {
                        new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/CustomSAA2/handling.cfg", App.path + "\\CustomSAA2\\handling.cfg");
                    }
                }

                // A length-hash mismatch triggers a re-download, with no check afterwards. A
                // download of the same size as before is kept, and so is one of a different size.
                if (File.Exists(App.path + "\\CustomSAA2\\loadscs.txd"))
                {
                    if ((string)LauncherSettings["CustomSAA2/loadscs.txd"] != HashFileLength(App.path + "\\CustomSAA2\\loadscs.txd"))
                    {
                        new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/CustomSAA2/loadscs.txd", App.path + "\\CustomSAA2\\loadscs.txd");
                    }
                }

                if (File.Exists(App.path + "\\CustomSAA2\\surface.dat"))
                {
                    if ((string)LauncherSettings["CustomSAA2/surface.dat"] != HashFileLength(App.path + "\\CustomSAA2\\surface.dat"))
                    {
                        new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/CustomSAA2/surface.dat", App.path + "\\CustomSAA2\\surface.dat");
                    }
                }

                // The country map .ide and .ipl files are fetched when missing or when their
                // content hash differs, and are not re-verified afterwards. DownloadFile does not
                // create directories, so a missing data\maps\country folder makes it throw and
                // ends the launcher through the catch.
                if (File.Exists(App.path + "\\data\\maps\\country\\countN2.ide"))
                {
                    if ((string)LauncherSettings["data/maps/country/countN2.ide"] != HashToMD5(App.path + "\\data\\maps\\country\\countN2.ide"))
                    {
                        new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/data/maps/country/countN2.ide", App.path + "\\data\\maps\\country\\countN2.ide");
                    }
                }
                else
                {
                    new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/data/maps/country/countN2.ide", App.path + "\\data\\maps\\country\\countN2.ide");
                }

                // The remaining map files follow the same pattern, each with its own JSON key of
                // the form data/maps/country/<name>.
                if (File.Exists(App.path + "\\data\\maps\\country\\countN2.ipl"))
                {
                    if ((string)LauncherSettings["data/maps/country/countN2.ipl"] != HashToMD5(App.path + "\\data\\maps\\country\\countN2.ipl"))
                    {
                        new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/data/maps/country/countN2.ipl", App.path + "\\data\\maps\\country\\countN2.ipl");
                    }
                }
                else
                {
                    new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/data/maps/country/countN2.ipl", App.path + "\\data\\maps\\country\\countN2.ipl");
                }

                if (File.Exists(App.path + "\\data\\maps\\country\\countryE.ide"))
                {
                    if ((string)LauncherSettings["data/maps/country/countryE.ide"] != HashToMD5(App.path + "\\data\\maps\\country\\countryE.ide"))
                    {
                        new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/data/maps/country/countryE.ide", App.path + "\\data\\maps\\country\\countryE.ide");
                    }
                }
                else
                {
                    new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/data/maps/country/countryE.ide", App.path + "\\data\\maps\\country\\countryE.ide");
                }

                if (File.Exists(App.path + "\\data\\maps\\country\\countryE.ipl"))
                {
                    if ((string)LauncherSettings["data/maps/country/countryE.ipl"] != HashToMD5(App.path + "\\data\\maps\\country\\countryE.ipl"))
                    {
                        new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/data/maps/country/countryE.ipl", App.path + "\\data\\maps\\country\\countryE.ipl");
                    }
                }
                else
                {
                    new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/data/maps/country/countryE.ipl", App.path + "\\data\\maps\\country\\countryE.ipl");
                }

                if (File.Exists(App.path + "\\data\\maps\\country\\countryN.ide"))
                {
                    if ((string)LauncherSettings["data/maps/country/countryN.ide"] != HashToMD5(App.path + "\\data\\maps\\country\\countryN.ide"))
                    {
                        new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/data/maps/country/countryN.ide", App.path + "\\data\\maps\\country\\countryN.ide");
                    }
                }
                else
                {
                    new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/data/maps/country/countryN.ide", App.path + "\\data\\maps\\country\\countryN.ide");
                }

                if (File.Exists(App.path + "\\data\\maps\\country\\countryN.ipl"))
                {
                    if ((string)LauncherSettings["data/maps/country/countryN.ipl"] != HashToMD5(App.path + "\\data\\maps\\country\\countryN.ipl"))
                    {
                        new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/data/maps/country/countryN.ipl", App.path + "\\data\\maps\\country\\countryN.ipl");
                    }
                }
                else
                {
                    new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/data/maps/country/countryN.ipl", App.path + "\\data\\maps\\country\\countryN.ipl");
                }

                // The download target has an extra separator from the string split, and Windows
                // path handling collapses it, so the file lands in the same place as in the else
                // branch.
                if (File.Exists(App.path + "\\data\\maps\\country\\countryS.ide"))
                {
                    if ((string)LauncherSettings["data/maps/country/countryS.ide"] != HashToMD5(App.path + "\\data\\maps\\country\\countryS.ide"))
                    {
                        new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/data/maps/country/countryS.ide", App.path + "\\data\\" + "\\maps\\country\\countryS.ide");
                    }
                }
                else
                {
                    new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/data/maps/country/countryS.ide", App.path + "\\data\\maps\\country\\countryS.ide");
                }

                if (File.Exists(App.path + "\\data\\maps\\country\\countryS.ipl"))
                {
                    if ((string)LauncherSettings["data/maps/country/countryS.ipl"] != HashToMD5(App.path + "\\data\\maps\\country\\countryS.ipl"))
                    {
                        new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/data/maps/country/countryS.ipl", App.path + "\\data\\maps\\country\\countryS.ipl");
                    }
                }
                else
                {
                    new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/data/maps/country/countryS.ipl", App.path + "\\data\\maps\\country\\countryS.ipl");
                }

                if (File.Exists(App.path + "\\data\\maps\\country\\countryW.ide"))
                {
                    if ((string)LauncherSettings["data/maps/country/countryW.ide"] != HashToMD5(App.path + "\\data\\maps\\country\\countryW.ide"))
                    {
                        new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/data/maps/country/countryW.ide", App.path + "\\data\\maps\\country\\countryW.ide");
                    }
                }
                else
                {
                    new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/data/maps/country/countryW.ide", App.path + "\\data\\maps\\country\\countryW.ide");
                }

                if (File.Exists(App.path + "\\data\\maps\\country\\countryW.ipl"))
                {
                    if ((string)LauncherSettings["data/maps/country/countryW.ipl"] != HashToMD5(App.path + "\\data\\maps\\country\\countryW.ipl"))
                    {
                        new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/data/maps/country/countryW.ipl", App.path + "\\data\\maps\\country\\countryW.ipl");
                    }
                }
                else
                {
                    new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/data/maps/country/countryW.ipl", App.path + "\\data\\maps\\country\\countryW.ipl");
                }

                if (File.Exists(App.path + "\\data\\maps\\country\\counxref.ide"))
                {
                    if ((string)LauncherSettings["data/maps/country/counxref.ide"] != HashToMD5(App.path + "\\data\\maps\\country\\counxref.ide"))
                    {
                        new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/data/maps/country/counxref.ide", App.path + "\\data\\maps\\country\\counxref.ide");
                    }
                }
                else
                {
                    new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/data/maps/country/counxref.ide", App.path + "\\data\\maps\\country\\counxref.ide");
                }

                // These plugins are verified only when present, and a mismatch is downloaded and
                // checked with CheckDownload. A missing plugin is not fetched here. It is caught
                // by the folder-file check above, whose lists include all of them, but only when
                // SeasonTime is Winter or Summer.
                if (File.Exists(App.path + "\\plugin_Handling.asi"))
                {
                    if ((string)LauncherSettings["plugin_Handling.asi"] != HashToMD5(App.path + "\\plugin_Handling.asi"))
                    {
                        new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/plugin_Handling.asi", App.path + "\\plugin_Handling.asi");
                        CheckDownload(App.path + "\\plugin_Handling.asi", (string)LauncherSettings["plugin_Handling.asi"]);
                    }
                }

                if (File.Exists(App.path + "\\plugin_Custom.asi"))
                {
                    if ((string)LauncherSettings["plugin_Custom.asi"] != HashToMD5(App.path + "\\plugin_Custom.asi"))
                    {
                        new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/plugin_Custom.asi", App.path + "\\plugin_Custom.asi");
                        CheckDownload(App.path + "\\plugin_Custom.asi", (string)LauncherSettings["plugin_Custom.asi"]);
                    }
                }

                if (File.Exists(App.path + "\\plugin_AntiCrasher.cs"))
                {
                    if ((string)LauncherSettings["plugin_AntiCrasher.cs"] != HashToMD5(App.path + "\\plugin_AntiCrasher.cs"))
                    {
                        new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/plugin_AntiCrasher.cs", App.path + "\\plugin_AntiCrasher.cs");
                        CheckDownload(App.path + "\\plugin_AntiCrasher.cs", (string)LauncherSettings["plugin_AntiCrasher.cs"]);
                    }
                }

                if (File.Exists(App.path + "\\plugin_Train.cs"))
                {
                    if ((string)LauncherSettings["plugin_Train.cs"] != HashToMD5(App.path + "\\plugin_Train.cs"))
                    {
                        new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/plugin_Train.cs", App.path + "\\plugin_Train.cs");
                        CheckDownload(App.path + "\\plugin_Train.cs", (string)LauncherSettings["plugin_Train.cs"]);
                    }
                }

                if (File.Exists(App.path + "\\plugin_Cleo.asi"))
                {
                    if ((string)LauncherSettings["plugin_Cleo.asi"] != HashToMD5(App.path + "\\plugin_Cleo.asi"))
                    {
                        new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/plugin_Cleo.asi", App.path + "\\plugin_Cleo.asi");
                        CheckDownload(App.path + "\\plugin_Cleo.asi", (string)LauncherSettings["plugin_Cleo.asi"]);
                    }
                }

                if (File.Exists(App.path + "\\plugin_HudFix.cs"))
                {
                    if ((string)LauncherSettings["plugin_HudFix.cs"] != HashToMD5(App.path + "\\plugin_HudFix.cs"))
                    {
                        new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/plugin_HudFix.cs", App.path + "\\plugin_HudFix.cs");
                        CheckDownload(App.path + "\\plugin_HudFix.cs", (string)LauncherSettings["plugin_HudFix.cs"]);
                    }
                }

                if (File.Exists(App.path + "\\plugin_MemoryFix.cs"))
                {
                    if ((string)LauncherSettings["plugin_MemoryFix.cs"] != HashToMD5(App.path + "\\plugin_MemoryFix.cs"))
                    {
                        new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/plugin_MemoryFix.cs", App.path + "\\plugin_MemoryFix.cs");
                        CheckDownload(App.path + "\\plugin_MemoryFix.cs", (string)LauncherSettings["plugin_MemoryFix.cs"]);
                    }
                }

                if (File.Exists(App.path + "\\plugin_NormalMapFix.asi"))
                {
                    if ((string)LauncherSettings["plugin_NormalMapFix.asi"] != HashToMD5(App.path + "\\plugin_NormalMapFix.asi"))
                    {
                        new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/plugin_NormalMapFix.asi", App.path + "\\plugin_NormalMapFix.asi");
                        CheckDownload(App.path + "\\plugin_NormalMapFix.asi", (string)LauncherSettings["plugin_NormalMapFix.asi"]);
                    }
                }

                if (File.Exists(App.path + "\\plugin_SAMPGraphicRestore.asi"))
                {
                    if ((string)LauncherSettings["plugin_SAMPGraphicRestore.asi"] != HashToMD5(App.path + "\\plugin_SAMPGraphicRestore.asi"))
                    {
                        new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/plugin_SAMPGraphicRestore.asi", App.path + "\\plugin_SAMPGraphicRestore.asi");
                        CheckDownload(App.path + "\\plugin_SAMPGraphicRestore.asi", (string)LauncherSettings["plugin_SAMPGraphicRestore.asi"]);
                    }
                }

                if (File.Exists(App.path + "\\plugin_Svetofor.cs"))
                {
                    if ((string)LauncherSettings["plugin_Svetofor.cs"] != HashToMD5(App.path + "\\plugin_Svetofor.cs"))
                    {
                        new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/plugin_Svetofor.cs", App.path + "\\plugin_Svetofor.cs");
                        CheckDownload(App.path + "\\plugin_Svetofor.cs", (string)LauncherSettings["plugin_Svetofor.cs"]);
                    }
                }

                if (File.Exists(App.path + "\\plugin_Radar.asi"))
                {
                    if ((string)LauncherSettings["plugin_Radar.asi"] != HashToMD5(App.path + "\\plugin_Radar.asi"))
                    {
                        new System.Net.WebClient().DownloadFile("https://dl.game-portal.example/client/launcher/files/plugin_Radar.asi", App.path + "\\plugin_Radar.asi");
                        CheckDownload(App.path + "\\plugin_Radar.asi", (string)LauncherSettings["plugin_Radar.asi"]);
                    }
                }

                // chandling_offsets.ini uses a hash written in the code and is only refreshed when
                // present. It is not re-verified after the download.
                if (File.Exists(App.path + "\\chandling_offsets.ini"))
                {
                    if ("3da1b8cd65e3565a7b645fb68fb46387" != HashToMD5(App.path + "\\chandling_offsets.ini"))
                    {
                        new System.Net.WebClient().DownloadFile("http://dl.game-portal.example/client/launcher/files/chandling_offsets.ini", App.path + "\\chandling_offsets.ini");
                    }
                }

                // The two large archives are compared by size only, through HashFileLength, and
                // are never downloaded here. A missing file or a mismatch shows a restart message
                // and returns without launching. The window stays open, so the user can fix the
                // files and press start again.
                if (File.Exists(App.path + "\\SAMP\\custom.img"))
                {
                    if ((string)LauncherSettings["SAMP/custom.img"] != HashFileLength(App.path + "\\SAMP\\custom.img"))
                    {
                        MessageBox.Show("Изменен файл с автомобилями! Перезагрузите лаунчер для его загрузки!", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Warning);
						return;
                    }
                }
                else
                {
                    MessageBox.Show("Изменен файл с автомобилями! Перезагрузите лаунчер для его загрузки!", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Warning);
					return;
                }

                // The same size-only check and early return for the city archive under models.
                if (File.Exists(App.path + "\\models\\gta3.img"))
                {
                    if ((string)LauncherSettings["models/gta3.img"] != HashFileLength(App.path + "\\models\\gta3.img"))
                    {
                        MessageBox.Show("Изменен файл с текстурами города! Перезагрузите лаунчер для его загрузки!", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Warning);
						return;
                    }
                }
                else
                {
                    MessageBox.Show("Изменен файл с текстурами города! Перезагрузите лаунчер для его загрузки!", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Warning);
					return;
                }

                // Compares the path written on load with the value in the registry now. Comparison
                // is exact and case-sensitive, so a difference only in letter case counts. A
                // mismatch sends a report naming the event and kills the launcher before samp.exe
                // starts.
                if ((App.path + "\\gta_sa.exe") != Microsoft.Win32.Registry.GetValue("HKEY_CURRENT_USER\\SOFTWARE\\SAMP", "gta_sa_exe", null)?.ToString())
                {
                    new System.Net.WebClient().DownloadString("http://api.game-portal.example/Launcher/handler.php?error=[Событие:" + "[Событие:ConnectServer]-Попытка-обхода-через-реестр" + "]");
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }

                // wc carries the custom User-Agent header and makes only the launch request. The
                // time text is fetched with its own WebClient. The hash covers a fixed prefix, the
                // server's time reply and a fixed suffix, so it changes whenever that reply
                // changes, and it matches whatever the endpoint builds from the same pieces.
                using (System.Net.WebClient wc = new System.Net.WebClient())
                {
                    string hash = HashText("SALT_PLACEHOLDER"
                        + new System.Net.WebClient().DownloadString("http://api.game-portal.example/Launcher/time.php")
                        + "SALT_PLACEHOLDER");

                    // Set before the request. The same hash is also sent as the five query
                    // parameter.
                    wc.Headers["User-Agent"] = hash;

                    // Rebuilds the MAC concatenation the same way as on load. Here it is always
                    // hashed into HardwareID and sent as six, whether or not it replaced the
                    // volume serial.
                    NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
                    StringBuilder macs = new StringBuilder();

                    foreach (NetworkInterface adapter in adapters)
                    {
                        macs.Append(adapter.GetPhysicalAddress().ToString());
                    }

                    string HardwareID = HashText(macs.ToString());

                    // Opens the 64-bit registry view explicitly so that a 32-bit process reads the
                    // native MachineGuid rather than a redirected key. If the key or value is
                    // missing, reg or GetValue's result is null, and the call below throws into
                    // the catch.
                    var reg = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64).OpenSubKey("SOFTWARE\\Microsoft\\Cryptography");

                    // Creates data\maps\paths1.ipl as an empty file, truncating any existing
                    // content, just before the game starts. Close releases the handle at once so
                    // the file is not held open. The call throws if data\maps does not exist.
                    File.CreateText(App.path + "\\data\\maps\\paths1.ipl").Close();

                    // The argument is server followed directly by the endpoint's reply, so the
                    // reply has to supply any separator samp.exe needs. one is Base64 of
                    // SerialNumberKey, two the hash of MachineGuid, three the Base64 nickname,
                    // four the Base64 getip text, five the time hash and six the MAC hash.
                    // Encoding.Default is the ANSI code page on .NET Framework, so non-ASCII text
                    // gives machine-dependent bytes. A failed request throws before anything
                    // starts.
                    Process.Start(App.path + "\\samp.exe", server + wc.DownloadString("http://api.game-portal.example/Launcher/addAccount.php?&one=" + Uri.EscapeDataString(Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(SerialNumberKey))) + "&two=" + HashText(reg.GetValue("MachineGuid").ToString()) + "&three=" + Uri.EscapeDataString(Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(NickName.Text))) + "&four=" + Uri.EscapeDataString(Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(getip))) + "&five=" + hash + "&six=" + HardwareID));

                    // The timer is a local bound to the UI dispatcher. A running DispatcherTimer
                    // is kept alive by the dispatcher, so the local going out of scope does not
                    // stop it. Its handler ends the process at the end of the first tick, 23
                    // seconds after launch.
                    DispatcherTimer timer = new DispatcherTimer();
                    timer.Tick += new EventHandler(timer_Tick);
                    timer.Interval = new TimeSpan(0, 0, 23);
                    timer.Start();

                    // Hide keeps the process, and so the timer, alive. Hiding does not raise
                    // Closed, so MainPage_Closed does not end the process here.
                    Hide();
                }
            }
            catch (Exception t)
            {
                // Every failure in the launch path arrives here: a CheckDownload mismatch, a web
                // or file error, a missing JSON object. The exception text is shown, appended to
                // the report URL, and the launcher ends.
                MessageBox.Show(t.ToString(), "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Error);
                new System.Net.WebClient().DownloadString("http://api.game-portal.example/Launcher/handler.php?error=[Событие:ConnectServer]" + t.ToString());
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }

        /// <summary>
        /// The dispatcher runs this once, 23 seconds after samp.exe starts. It repeats the
        /// StartGame checks for the current ENB/VoiceChat/season combination, but answers each
        /// mismatch with ClosedGTA instead of downloading or showing a message. Unwanted files are
        /// still deleted. The last line ends the launcher whatever the checks found, so later file
        /// changes are not watched.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // The settings string is parsed again. The expected hashes are whatever it holds at
            // tick time.
            JObject LauncherSettings = JObject.Parse(LoaderPage.LauncherSettings);

            // A registry path mismatch kills the game. Unlike StartGame_MouseDown, no report is
            // sent and the checks continue.
            if ((App.path + "\\gta_sa.exe") != Microsoft.Win32.Registry.GetValue("HKEY_CURRENT_USER\\SOFTWARE\\SAMP", "gta_sa_exe", null)?.ToString())
            {
                ClosedGTA();
            }

            // ENB and VoiceChat are read from the in-memory settings again, so a choice changed in
            // the settings panel after launch decides which combination is checked here.
            if (Launcher.Properties.Settings.Default.ENB == 1 && Launcher.Properties.Settings.Default.VoiceChat == 1)
            {
                // The folders are removed again, so any of them created since launch is gone
                // before the tick ends.
                if (Directory.Exists(App.path + "\\cleo"))
                {
                    Directory.Delete(App.path + "\\cleo", true);
                }

                if (Directory.Exists(App.path + "\\mod_sa"))
                {
                    Directory.Delete(App.path + "\\mod_sa", true);
                }

                if (Directory.Exists(App.path + "\\Modloader"))
                {
                    Directory.Delete(App.path + "\\Modloader", true);
                }

                // d3d9.dll must exist and match the literal hash. A missing or different copy
                // kills the game, and nothing is downloaded.
                if (File.Exists(App.path + "\\d3d9.dll"))
                {
                    if ("48890ea8fad555838ff430d7b4b5376d" != HashToMD5(App.path + "\\d3d9.dll"))
                    {
                        ClosedGTA();
                    }
                }
                else
                {
                    ClosedGTA();
                }

                // The voice plugin must exist and match its JSON hash. Either failure kills the
                // game.
                if (File.Exists(App.path + "\\plugin_Voice.asi"))
                {
                    if ((string)LauncherSettings["plugin_Voice.asi"] != HashToMD5(App.path + "\\plugin_Voice.asi"))
                    {
                        ClosedGTA();
                    }
                }
                else
                {
                    ClosedGTA();
                }

                // Winter requires the three winter files at their JSON hashes. Each missing or
                // mismatching one calls ClosedGTA on its own.
                if ((string)LauncherSettings["SettingsLauncher"]["SeasonTime"] == "Winter")
                {
                    if (File.Exists(App.path + "\\plugin_Snegopad.cs"))
                    {
                        if ((string)LauncherSettings["plugin_Snegopad.cs"] != HashToMD5(App.path + "\\plugin_Snegopad.cs"))
                        {
                            ClosedGTA();
                        }
                    }
                    else
                    {
                        ClosedGTA();
                    }

                    if (File.Exists(App.path + "\\snowfx-frost.s"))
                    {
                        if ((string)LauncherSettings["snowfx-frost.s"] != HashToMD5(App.path + "\\snowfx-frost.s"))
                        {
                            ClosedGTA();
                        }
                    }
                    else
                    {
                        ClosedGTA();
                    }

                    if (File.Exists(App.path + "\\snowfx-snow.s"))
                    {
                        if ((string)LauncherSettings["snowfx-snow.s"] != HashToMD5(App.path + "\\snowfx-snow.s"))
                        {
                            ClosedGTA();
                        }
                    }
                    else
                    {
                        ClosedGTA();
                    }

                    // The same list as the matching StartGame check. Here a missing name and an
                    // extra name each call ClosedGTA, and both branches can run in one tick.
                    var allowedFiles = new[]{ "audio.asi", "bass.dll", "basswasapi.dll", "bass_fx.dll", "chandling_offsets.ini", "Chat.png", "cleo.log", "d3d9.dll", "d3dx9_25.dll", "d3dx9_26.dll", "d3dx9_33.dll", "d3dx9_40.dll", "DSOUND.dll", "eax.dll", "enbpalette.bmp", "enbseries.ini", "FirstPerson.cfg", "FirstPerson.sp", "gta.asi", "gtaweap3.ttf", "gta_sa.exe", "GUI.fp", "Hooks.asi", "Launch32.dll", "Launch64.dll", "Launcher.exe", "mouse.png", "mousefix.asi", "Newtonsoft.Json.dll", "ogg.dll", "plugin_AntiCrasher.cs", "plugin_Cleo.asi", "plugin_Custom.asi", "plugin_Handling.asi", "plugin_HudFix.cs", "plugin_MemoryFix.cs", "plugin_NormalMapFix.asi", "plugin_Radar.asi", "plugin_SAMPGraphicRestore.asi", "plugin_Snegopad.cs", "plugin_Svetofor.cs", "plugin_Train.cs", "plugin_Voice.asi", "rcon.exe", "samp.asi", "samp.dll", "samp.exe", "samp.saa", "samparc.dll", "sampaux3.ttf", "sampgui.png", "snowfx-frost.s", "snowfx-snow.s", "samp_debug.exe", "stream.ini", "StreamMemFix.asi", "update.exe", "vorbis.dll", "vorbisFile.dll", "vorbisHooked.dll" };
                    var actualFiles = new DirectoryInfo(App.path).GetFiles().Select(f => f.Name);

                    var missingFiles = allowedFiles.Except(actualFiles);
                    var newFiles = actualFiles.Except(allowedFiles);

                    var missingFilesBuilder = new System.Text.StringBuilder();

                    if (missingFiles.Any())
                    {
                        foreach (var missingFile in missingFiles)
                        {
                            missingFilesBuilder.AppendLine(missingFile);
                        }
                        ClosedGTA();
                    }

                    if (newFiles.Any())
                    {
                        foreach (var extraFile in newFiles)
                        {
                            missingFilesBuilder.AppendLine(extraFile);
                        }
                        ClosedGTA();
                    }
                }
                else if ((string)LauncherSettings["SettingsLauncher"]["SeasonTime"] == "Summer")
                {
                    // Summer removes the winter files by relative path, then checks the folder
                    // against the Summer list.
                    if (File.Exists("snowfx-snow.s"))
                    {
                        File.Delete("snowfx-snow.s");
                    }

                    if (File.Exists("snowfx-frost.s"))
                    {
                        File.Delete("snowfx-frost.s");
                    }

                    if (File.Exists("plugin_Snegopad.cs"))
                    {
                        File.Delete("plugin_Snegopad.cs");
                    }

                    var allowedFiles = new[]{ "audio.asi", "bass.dll", "basswasapi.dll", "bass_fx.dll", "chandling_offsets.ini", "Chat.png", "cleo.log", "d3d9.dll", "d3dx9_25.dll", "d3dx9_26.dll", "d3dx9_33.dll", "d3dx9_40.dll", "DSOUND.dll", "eax.dll", "enbpalette.bmp", "enbseries.ini", "FirstPerson.cfg", "FirstPerson.sp", "gta.asi", "gtaweap3.ttf", "gta_sa.exe", "GUI.fp", "Hooks.asi", "Launch32.dll", "Launch64.dll", "Launcher.exe", "mouse.png", "mousefix.asi", "Newtonsoft.Json.dll", "ogg.dll", "plugin_AntiCrasher.cs", "plugin_Cleo.asi", "plugin_Custom.asi", "plugin_Handling.asi", "plugin_HudFix.cs", "plugin_MemoryFix.cs", "plugin_NormalMapFix.asi", "plugin_Radar.asi", "plugin_SAMPGraphicRestore.asi", "plugin_Svetofor.cs", "plugin_Train.cs", "plugin_Voice.asi", "rcon.exe", "samp.asi", "samp.dll", "samp.exe", "samp.saa", "samparc.dll", "sampaux3.ttf", "sampgui.png", "samp_debug.exe", "stream.ini", "StreamMemFix.asi", "update.exe", "vorbis.dll", "vorbisFile.dll", "vorbisHooked.dll" };
                    var actualFiles = new DirectoryInfo(App.path).GetFiles().Select(f => f.Name);

                    var missingFiles = allowedFiles.Except(actualFiles);
                    var newFiles = actualFiles.Except(allowedFiles);

                    var missingFilesBuilder = new System.Text.StringBuilder();

                    if (missingFiles.Any())
                    {
                        foreach (var missingFile in missingFiles)
                        {
                            missingFilesBuilder.AppendLine(missingFile);
                        }
                        ClosedGTA();
                    }

                    if (newFiles.Any())
                    {
                        foreach (var extraFile in newFiles)
                        {
                            missingFilesBuilder.AppendLine(extraFile);
                        }
                        ClosedGTA();
                    }
                }
            }

            // Both features off: d3d9.dll and plugin_Voice.asi are deleted again in case they
            // reappeared after launch, then the seasonal files and folder list are checked.
            if (Launcher.Properties.Settings.Default.ENB == 0 && Launcher.Properties.Settings.Default.VoiceChat == 0)
            {
                if (File.Exists(App.path + "\\d3d9.dll"))
                {
                    File.Delete(App.path + "\\d3d9.dll");
                }

                if (File.Exists(App.path + "\\plugin_Voice.asi"))
                {
                    File.Delete(App.path + "\\plugin_Voice.asi");
                }

                // Winter file checks mirror the (1,1) block, ending in ClosedGTA on any failure.
                if ((string)LauncherSettings["SettingsLauncher"]["SeasonTime"] == "Winter")
                {
                    if (File.Exists(App.path + "\\plugin_Snegopad.cs"))
                    {
                        if ((string)LauncherSettings["plugin_Snegopad.cs"] != HashToMD5(App.path + "\\plugin_Snegopad.cs"))
                        {
                            ClosedGTA();
                        }

                    }
                    else
                    {
                        ClosedGTA();
                    }

                    if (File.Exists(App.path + "\\snowfx-frost.s"))
                    {
                        if ((string)LauncherSettings["snowfx-frost.s"] != HashToMD5(App.path + "\\snowfx-frost.s"))
                        {
                            ClosedGTA();
                        }
                    }
                    else
                    {
                        ClosedGTA();
                    }

                    if (File.Exists(App.path + "\\snowfx-snow.s"))
                    {
                        if ((string)LauncherSettings["snowfx-snow.s"] != HashToMD5(App.path + "\\snowfx-snow.s"))
                        {
                            ClosedGTA();
                        }
                    }
                    else
                    {
                        ClosedGTA();
                    }

                    // The Winter list without d3d9.dll and plugin_Voice.asi.
                    var allowedFiles = new[]{"audio.asi", "bass.dll", "basswasapi.dll", "bass_fx.dll", "chandling_offsets.ini", "Chat.png", "cleo.log", "d3dx9_25.dll", "d3dx9_26.dll", "d3dx9_33.dll", "d3dx9_40.dll", "DSOUND.dll", "eax.dll", "enbpalette.bmp", "enbseries.ini", "FirstPerson.cfg", "FirstPerson.sp", "gta.asi", "gtaweap3.ttf", "gta_sa.exe", "GUI.fp", "Hooks.asi", "Launch32.dll", "Launch64.dll", "Launcher.exe", "mouse.png", "mousefix.asi", "Newtonsoft.Json.dll", "ogg.dll", "plugin_AntiCrasher.cs", "plugin_Cleo.asi", "plugin_Custom.asi", "plugin_Handling.asi", "plugin_HudFix.cs", "plugin_MemoryFix.cs", "plugin_NormalMapFix.asi", "plugin_Radar.asi", "plugin_SAMPGraphicRestore.asi", "plugin_Snegopad.cs", "plugin_Svetofor.cs", "plugin_Train.cs", "rcon.exe", "samp.asi", "samp.dll", "samp.exe", "samp.saa", "samparc.dll", "sampaux3.ttf", "sampgui.png", "snowfx-frost.s", "snowfx-snow.s", "samp_debug.exe", "stream.ini", "StreamMemFix.asi", "update.exe", "vorbis.dll", "vorbisFile.dll", "vorbisHooked.dll" };
                    var actualFiles = new DirectoryInfo(App.path).GetFiles().Select(f => f.Name);

                    var missingFiles = allowedFiles.Except(actualFiles);
                    var newFiles = actualFiles.Except(allowedFiles);

                    var missingFilesBuilder = new System.Text.StringBuilder();

                    if (missingFiles.Any())
                    {
                        foreach (var missingFile in missingFiles)
                        {
                            missingFilesBuilder.AppendLine(missingFile);
                        }
                        ClosedGTA();
                    }

                    if (newFiles.Any())
                    {
                        foreach (var extraFile in newFiles)
                        {
                            missingFilesBuilder.AppendLine(extraFile);
                        }
                        ClosedGTA();
                    }
                }
                else if ((string)LauncherSettings["SettingsLauncher"]["SeasonTime"] == "Summer")
                {
                    // Summer cleanup of the winter files by relative path, as in
                    // StartGame_MouseDown.
                    if (File.Exists("snowfx-snow.s"))
                    {
                        File.Delete("snowfx-snow.s");
                    }

                    if (File.Exists("snowfx-frost.s"))
                    {
                        File.Delete("snowfx-frost.s");
                    }

                    if (File.Exists("plugin_Snegopad.cs"))
                    {
                        File.Delete("plugin_Snegopad.cs");
                    }

                    // The Summer list without d3d9.dll and plugin_Voice.asi.
                    var allowedFiles = new[]{"audio.asi", "bass.dll", "basswasapi.dll", "bass_fx.dll", "chandling_offsets.ini", "Chat.png", "cleo.log", "d3dx9_25.dll", "d3dx9_26.dll", "d3dx9_33.dll", "d3dx9_40.dll", "DSOUND.dll", "eax.dll", "enbpalette.bmp", "enbseries.ini", "FirstPerson.cfg", "FirstPerson.sp", "gta.asi", "gtaweap3.ttf", "gta_sa.exe", "GUI.fp", "Hooks.asi", "Launch32.dll", "Launch64.dll", "Launcher.exe", "mouse.png", "mousefix.asi", "Newtonsoft.Json.dll", "ogg.dll", "plugin_AntiCrasher.cs", "plugin_Cleo.asi", "plugin_Custom.asi", "plugin_Handling.asi", "plugin_HudFix.cs", "plugin_MemoryFix.cs", "plugin_NormalMapFix.asi", "plugin_Radar.asi", "plugin_SAMPGraphicRestore.asi", "plugin_Svetofor.cs", "plugin_Train.cs", "rcon.exe", "samp.asi", "samp.dll", "samp.exe", "samp.saa", "samparc.dll", "sampaux3.ttf", "sampgui.png", "samp_debug.exe", "stream.ini", "StreamMemFix.asi", "update.exe", "vorbis.dll", "vorbisFile.dll", "vorbisHooked.dll" };
                    var actualFiles = new DirectoryInfo(App.path).GetFiles().Select(f => f.Name);

                    var missingFiles = allowedFiles.Except(actualFiles);
                    var newFiles = actualFiles.Except(allowedFiles);

                    var missingFilesBuilder = new System.Text.StringBuilder();

                    if (missingFiles.Any())
                    {
                        foreach (var missingFile in missingFiles)
                        {
                            missingFilesBuilder.AppendLine(missingFile);
                        }
                        ClosedGTA();
                    }

                    if (newFiles.Any())
                    {
                        foreach (var extraFile in newFiles)
                        {
                            missingFilesBuilder.AppendLine(extraFile);
                        }
                        ClosedGTA();
                    }
                }
            }

            // ENB on, voice off: the folders are removed, d3d9.dll must match its literal hash,
            // and the voice plugin is deleted.
            if (Launcher.Properties.Settings.Default.ENB == 1 && Launcher.Properties.Settings.Default.VoiceChat == 0)
            {
                if (Directory.Exists(App.path + "\\cleo"))
                {
                    Directory.Delete(App.path + "\\cleo", true);
                }

                if (Directory.Exists(App.path + "\\mod_sa"))
                {
                    Directory.Delete(App.path + "\\mod_sa", true);
                }

                if (Directory.Exists(App.path + "\\Modloader"))
                {
                    Directory.Delete(App.path + "\\Modloader", true);
                }

                // A missing or different d3d9.dll kills the game.
                if (File.Exists(App.path + "\\d3d9.dll"))
                {
                    if ("48890ea8fad555838ff430d7b4b5376d" != HashToMD5(App.path + "\\d3d9.dll"))
                    {
                        ClosedGTA();
                    }
                }
                else
                {
                    ClosedGTA();
                }

                // The voice plugin is deleted rather than checked, matching the lists below that
                // omit it.
                if (File.Exists(App.path + "\\plugin_Voice.asi"))
                {
                    File.Delete(App.path + "\\plugin_Voice.asi");
                }

                if ((string)LauncherSettings["SettingsLauncher"]["SeasonTime"] == "Winter")
                {
                    if (File.Exists(App.path + "\\plugin_Snegopad.cs"))
                    {
                        if ((string)LauncherSettings["plugin_Snegopad.cs"] != HashToMD5(App.path + "\\plugin_Snegopad.cs"))
                        {
                            ClosedGTA();
                        }

                    }
                    else
                    {
                        ClosedGTA();
                    }

                    if (File.Exists(App.path + "\\snowfx-frost.s"))
                    {
                        if ((string)LauncherSettings["snowfx-frost.s"] != HashToMD5(App.path + "\\snowfx-frost.s"))
                        {
                            ClosedGTA();
                        }
                    }
                    else
                    {
                        ClosedGTA();
                    }

                    if (File.Exists(App.path + "\\snowfx-snow.s"))
                    {
                        if ((string)LauncherSettings["snowfx-snow.s"] != HashToMD5(App.path + "\\snowfx-snow.s"))
                        {
                            ClosedGTA();
                        }
                    }
                    else
                    {
                        ClosedGTA();
                    }

                    // Includes d3d9.dll and the winter files but not plugin_Voice.asi.
                    var allowedFiles = new[]{"audio.asi", "bass.dll", "basswasapi.dll", "bass_fx.dll", "chandling_offsets.ini", "Chat.png", "cleo.log", "d3d9.dll", "d3dx9_25.dll", "d3dx9_26.dll", "d3dx9_33.dll", "d3dx9_40.dll", "DSOUND.dll", "eax.dll", "enbpalette.bmp", "enbseries.ini", "FirstPerson.cfg", "FirstPerson.sp", "gta.asi", "gtaweap3.ttf", "gta_sa.exe", "GUI.fp", "Hooks.asi", "Launch32.dll", "Launch64.dll", "Launcher.exe", "mouse.png", "mousefix.asi", "Newtonsoft.Json.dll", "ogg.dll", "plugin_AntiCrasher.cs", "plugin_Cleo.asi", "plugin_Custom.asi", "plugin_Handling.asi", "plugin_HudFix.cs", "plugin_MemoryFix.cs", "plugin_NormalMapFix.asi", "plugin_Radar.asi", "plugin_SAMPGraphicRestore.asi", "plugin_Snegopad.cs", "plugin_Svetofor.cs", "plugin_Train.cs", "rcon.exe", "samp.asi", "samp.dll", "samp.exe", "samp.saa", "samparc.dll", "sampaux3.ttf", "sampgui.png", "snowfx-frost.s", "snowfx-snow.s", "samp_debug.exe", "stream.ini", "StreamMemFix.asi", "update.exe", "vorbis.dll", "vorbisFile.dll", "vorbisHooked.dll" };
                    var actualFiles = new DirectoryInfo(App.path).GetFiles().Select(f => f.Name);

                    var missingFiles = allowedFiles.Except(actualFiles);
                    var newFiles = actualFiles.Except(allowedFiles);

                    var missingFilesBuilder = new System.Text.StringBuilder();

                    if (missingFiles.Any())
                    {
                        foreach (var missingFile in missingFiles)
                        {
                            missingFilesBuilder.AppendLine(missingFile);
                        }
                        ClosedGTA();
                    }

                    if (newFiles.Any())
                    {
                        foreach (var extraFile in newFiles)
                        {
                            missingFilesBuilder.AppendLine(extraFile);
                        }
                        ClosedGTA();
                    }
                }
                else if ((string)LauncherSettings["SettingsLauncher"]["SeasonTime"] == "Summer")
                {
                    if (File.Exists("snowfx-snow.s"))
                    {
                        File.Delete("snowfx-snow.s");
                    }

                    if (File.Exists("snowfx-frost.s"))
                    {
                        File.Delete("snowfx-frost.s");
                    }

                    if (File.Exists("plugin_Snegopad.cs"))
                    {
                        File.Delete("plugin_Snegopad.cs");
                    }

                    // Includes d3d9.dll but neither plugin_Voice.asi nor the winter files.
                    var allowedFiles = new[]{"audio.asi", "bass.dll", "basswasapi.dll", "bass_fx.dll", "chandling_offsets.ini", "Chat.png", "cleo.log", "d3d9.dll", "d3dx9_25.dll", "d3dx9_26.dll", "d3dx9_33.dll", "d3dx9_40.dll", "DSOUND.dll", "eax.dll", "enbpalette.bmp", "enbseries.ini", "FirstPerson.cfg", "FirstPerson.sp", "gta.asi", "gtaweap3.ttf", "gta_sa.exe", "GUI.fp", "Hooks.asi", "Launch32.dll", "Launch64.dll", "Launcher.exe", "mouse.png", "mousefix.asi", "Newtonsoft.Json.dll", "ogg.dll", "plugin_AntiCrasher.cs", "plugin_Cleo.asi", "plugin_Custom.asi", "plugin_Handling.asi", "plugin_HudFix.cs", "plugin_MemoryFix.cs", "plugin_NormalMapFix.asi", "plugin_Radar.asi", "plugin_SAMPGraphicRestore.asi", "plugin_Svetofor.cs", "plugin_Train.cs", "rcon.exe", "samp.asi", "samp.dll", "samp.exe", "samp.saa", "samparc.dll", "sampaux3.ttf", "sampgui.png", "samp_debug.exe", "stream.ini", "StreamMemFix.asi", "update.exe", "vorbis.dll", "vorbisFile.dll", "vorbisHooked.dll" };
                    var actualFiles = new DirectoryInfo(App.path).GetFiles().Select(f => f.Name);

                    var missingFiles = allowedFiles.Except(actualFiles);
                    var newFiles = actualFiles.Except(allowedFiles);

                    var missingFilesBuilder = new System.Text.StringBuilder();

                    if (missingFiles.Any())
                    {
                        foreach (var missingFile in missingFiles)
                        {
                            missingFilesBuilder.AppendLine(missingFile);
                        }
                        ClosedGTA();
                    }

                    if (newFiles.Any())
                    {
                        foreach (var extraFile in newFiles)
                        {
                            missingFilesBuilder.AppendLine(extraFile);
                        }
                        ClosedGTA();
                    }
                }
            }

            // Voice on, ENB off: d3d9.dll is deleted and the voice plugin must exist at its JSON
            // hash.
            if (Launcher.Properties.Settings.Default.ENB == 0 && Launcher.Properties.Settings.Default.VoiceChat == 1)
            {
                if (File.Exists(App.path + "\\d3d9.dll"))
                {
                    File.Delete(App.path + "\\d3d9.dll");
                }

                // A missing or mismatching voice plugin kills the game.
                if (File.Exists(App.path + "\\plugin_Voice.asi"))
                {
                    if ((string)LauncherSettings["plugin_Voice.asi"] != HashToMD5(App.path + "\\plugin_Voice.asi"))
                    {
                        ClosedGTA();
                    }
                }
                else
                {
                    ClosedGTA();
                }

                // The winter file checks are the same as in the other combinations.
                if ((string)LauncherSettings["SettingsLauncher"]["SeasonTime"] == "Winter")
                {
                    if (File.Exists(App.path + "\\plugin_Snegopad.cs"))
                    {
                        if ((string)LauncherSettings["plugin_Snegopad.cs"] != HashToMD5(App.path + "\\plugin_Snegopad.cs"))
                        {
                            ClosedGTA();
                        }

                    }
                    else
                    {
                        ClosedGTA();
                    }

                    if (File.Exists(App.path + "\\snowfx-frost.s"))
                    {
                        if ((string)LauncherSettings["snowfx-frost.s"] != HashToMD5(App.path + "\\snowfx-frost.s"))
                        {
                            ClosedGTA();
                        }
                    }
                    else
                    {
                        ClosedGTA();
                    }

                    if (File.Exists(App.path + "\\snowfx-snow.s"))
                    {
                        if ((string)LauncherSettings["snowfx-snow.s"] != HashToMD5(App.path + "\\snowfx-snow.s"))
                        {
                            ClosedGTA();
                        }
                    }
                    else
                    {
                        ClosedGTA();
                    }

                    // Includes plugin_Voice.asi and the winter files but not d3d9.dll.
                    var allowedFiles = new[]{"audio.asi", "bass.dll", "basswasapi.dll", "bass_fx.dll", "chandling_offsets.ini", "Chat.png", "cleo.log", "d3dx9_25.dll", "d3dx9_26.dll", "d3dx9_33.dll", "d3dx9_40.dll", "DSOUND.dll", "eax.dll", "enbpalette.bmp", "enbseries.ini", "FirstPerson.cfg", "FirstPerson.sp", "gta.asi", "gtaweap3.ttf", "gta_sa.exe", "GUI.fp", "Hooks.asi", "Launch32.dll", "Launch64.dll", "Launcher.exe", "mouse.png", "mousefix.asi", "Newtonsoft.Json.dll", "ogg.dll", "plugin_AntiCrasher.cs", "plugin_Cleo.asi", "plugin_Custom.asi", "plugin_Handling.asi", "plugin_HudFix.cs", "plugin_MemoryFix.cs", "plugin_NormalMapFix.asi", "plugin_Radar.asi", "plugin_SAMPGraphicRestore.asi", "plugin_Snegopad.cs", "plugin_Svetofor.cs", "plugin_Train.cs", "plugin_Voice.asi", "rcon.exe", "samp.asi", "samp.dll", "samp.exe", "samp.saa", "samparc.dll", "sampaux3.ttf", "sampgui.png", "snowfx-frost.s", "snowfx-snow.s", "samp_debug.exe", "stream.ini", "StreamMemFix.asi", "update.exe", "vorbis.dll", "vorbisFile.dll", "vorbisHooked.dll" };
                    var actualFiles = new DirectoryInfo(App.path).GetFiles().Select(f => f.Name);

                    var missingFiles = allowedFiles.Except(actualFiles);
                    var newFiles = actualFiles.Except(allowedFiles);

                    var missingFilesBuilder = new System.Text.StringBuilder();

                    if (missingFiles.Any())
                    {
                        foreach (var missingFile in missingFiles)
                        {
                            missingFilesBuilder.AppendLine(missingFile);
                        }
                        ClosedGTA();
                    }

                    if (newFiles.Any())
                    {
                        foreach (var extraFile in newFiles)
                        {
                            missingFilesBuilder.AppendLine(extraFile);
                        }
                        ClosedGTA();
                    }
                }
                else if ((string)LauncherSettings["SettingsLauncher"]["SeasonTime"] == "Summer")
                {
                    if (File.Exists("snowfx-snow.s"))
                    {
                        File.Delete("snowfx-snow.s");
                    }

                    if (File.Exists("snowfx-frost.s"))
                    {
                        File.Delete("snowfx-frost.s");
                    }

                    if (File.Exists("plugin_Snegopad.cs"))
                    {
                        File.Delete("plugin_Snegopad.cs");
                    }

                    // Includes plugin_Voice.asi but neither d3d9.dll nor the winter files.
                    var allowedFiles = new[]{"audio.asi", "bass.dll", "basswasapi.dll", "bass_fx.dll", "chandling_offsets.ini", "Chat.png", "cleo.log", "d3dx9_25.dll", "d3dx9_26.dll", "d3dx9_33.dll", "d3dx9_40.dll", "DSOUND.dll", "eax.dll", "enbpalette.bmp", "enbseries.ini", "FirstPerson.cfg", "FirstPerson.sp", "gta.asi", "gtaweap3.ttf", "gta_sa.exe", "GUI.fp", "Hooks.asi", "Launch32.dll", "Launch64.dll", "Launcher.exe", "mouse.png", "mousefix.asi", "Newtonsoft.Json.dll", "ogg.dll", "plugin_AntiCrasher.cs", "plugin_Cleo.asi", "plugin_Custom.asi", "plugin_Handling.asi", "plugin_HudFix.cs", "plugin_MemoryFix.cs", "plugin_NormalMapFix.asi", "plugin_Radar.asi", "plugin_SAMPGraphicRestore.asi", "plugin_Svetofor.cs", "plugin_Train.cs", "plugin_Voice.asi", "rcon.exe", "samp.asi", "samp.dll", "samp.exe", "samp.saa", "samparc.dll", "sampaux3.ttf", "sampgui.png", "samp_debug.exe", "stream.ini", "StreamMemFix.asi", "update.exe", "vorbis.dll", "vorbisFile.dll", "vorbisHooked.dll" };
                    var actualFiles = new DirectoryInfo(App.path).GetFiles().Select(f => f.Name);

                    var missingFiles = allowedFiles.Except(actualFiles);
                    var newFiles = actualFiles.Except(allowedFiles);

                    var missingFilesBuilder = new System.Text.StringBuilder();

                    if (missingFiles.Any())
                    {
                        foreach (var missingFile in missingFiles)
                        {
                            missingFilesBuilder.AppendLine(missingFile);
                        }
                        ClosedGTA();
                    }

                    if (newFiles.Any())
                    {
                        foreach (var extraFile in newFiles)
                        {
                            missingFilesBuilder.AppendLine(extraFile);
                        }
                        ClosedGTA();
                    }
                }
            }

            // Ends the launcher after the first tick's checks. Killing the current process does
            // not kill samp.exe or gta_sa, so the game keeps running.
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// Lets the user drag the window by pressing the left button on whatever element this
        /// handler is attached to. DragMove throws unless the left button is down, which is why the
        /// state is tested first.
        /// </summary>
        private void Launcher_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        /// <summary>
        /// Hover feedback: the activated image while the pointer is over the close button, and the
        /// plain one after it leaves. The other image buttons below follow the same enter/leave
        /// pattern with their own resource pairs.
        /// </summary>
        private void Exit_MouseEnter(object sender, MouseEventArgs e)
        {
            ClosedLauncher.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/closed_activated.png", UriKind.Relative));
        }

        private void Exit_MouseLeave(object sender, MouseEventArgs e)
        {
            ClosedLauncher.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/closed.png", UriKind.Relative));
        }

        /// <summary>
        /// Kills the process outright instead of closing the window, so no shutdown code runs. ENB
        /// and VoiceChat choices reach disk only through SetSettings_MouseDown's Save. A change
        /// made in the settings panel and not applied is lost here.
        /// </summary>
        private void Exit_MouseDown(object sender, MouseButtonEventArgs e)
        {
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// Copies SerialNumber.Text as it stands. OpenSettings_MouseDown fills it from
        /// SerialNumberKey, and this handler sits on the settings view.
        /// </summary>
        private void SerialNumber_MouseDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Clipboard.SetText(SerialNumber.Text);
            MessageBox.Show("Ваш Serial " + SerialNumber.Text + " скопирован в буфер обмена!", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// Copies the IP text that OpenSettings_MouseDown fills from the getip download.
        /// </summary>
        private void IPadress_MouseDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Clipboard.SetText(IPadress.Text);
            MessageBox.Show("Ваш IP " + IPadress.Text + " скопирован в буфер обмена!", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// Shows a diagnostic summary and copies the same text to the clipboard. The string is
        /// built twice, so an edit to one copy has to be made to the other. Setting is the
        /// timestamp text that SetSettings_MouseDown saves, and it is empty or default until that
        /// handler has run once.
        /// </summary>
        private void version_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MessageBox.Show("Launcher verison: " + LauncherVersion + "\nSerial: " + SerialNumberKey + "\nNickName: " + NickName.Text + "\nIP определяемый лаунчером: " + getip + "\nПуть: " + App.path + "\nENB текстуры: " + Launcher.Properties.Settings.Default.ENB.ToString() + "\nVoiceChat: " + Launcher.Properties.Settings.Default.VoiceChat.ToString() + "\nВыбран сервер: #" + Launcher.Properties.Settings.Default.Server + "\nПоследнее применение настроек: " + Launcher.Properties.Settings.Default.Setting, "Debug IxraRix Launcher", MessageBoxButton.OK, MessageBoxImage.Information);
            System.Windows.Clipboard.SetText("Launcher verison: " + LauncherVersion + "\nSerial: " + SerialNumberKey + "\nNickName: " + NickName.Text + "\nIP определяемый лаунчером: " + getip + "\nПуть: " + App.path + "\nENB текстуры: " + Launcher.Properties.Settings.Default.ENB.ToString() + "\nVoiceChat: " + Launcher.Properties.Settings.Default.VoiceChat.ToString() + "\nВыбран сервер: #" + Launcher.Properties.Settings.Default.Server + "\nПоследнее применение настроек: " + Launcher.Properties.Settings.Default.Setting);
        }

        private void HideLauncher_MouseEnter(object sender, MouseEventArgs e)
        {
            HideLauncher.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/hidining_activated.png", UriKind.Relative));
        }

        private void HideLauncher_MouseLeave(object sender, MouseEventArgs e)
        {
            HideLauncher.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/hiding.png", UriKind.Relative));
        }

        /// <summary>
        /// Minimises the window, and the process keeps running. This differs from the Hide call at
        /// launch, which removes the window from view entirely.
        /// </summary>
        private void HideLauncher_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void OpenSettings_MouseEnter(object sender, MouseEventArgs e)
        {
            OpenSettings.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/open_activated.png", UriKind.Relative));
        }

        private void OpenSettings_MouseLeave(object sender, MouseEventArgs e)
        {
            OpenSettings.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/open.png", UriKind.Relative));
        }

        /// <summary>
        /// Switches to the settings view by hiding the main-view controls and showing the settings
        /// controls. SetSettings_MouseDown reverses this set, so a control added to either view
        /// needs entries in both handlers. The version, IP and serial texts are filled here from
        /// fields set earlier.
        /// </summary>
        private void OpenSettings_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The framework figure is fixed text, not read from the running runtime.
            version.Text = "launcher version " + LauncherVersion + " / framework version 4.5";
            IPadress.Text = getip;
            SerialNumber.Text = SerialNumberKey;
            FrameToNickname.Visibility = Visibility.Hidden;
            NickName.Visibility = Visibility.Hidden;
            HideLauncher.Visibility = Visibility.Hidden;
            ClosedLauncher.Visibility = Visibility.Hidden;
            FrameToSettingGame.Visibility = Visibility.Hidden;
            OpenSettings.Visibility = Visibility.Hidden;
            FrameToDonate.Visibility = Visibility.Hidden;
            OpenDonate.Visibility = Visibility.Hidden;
            Forum.Visibility = Visibility.Hidden;
            TechnicalSupport.Visibility = Visibility.Hidden;
            Help.Visibility = Visibility.Hidden;
            Rules.Visibility = Visibility.Hidden;
            Site.Visibility = Visibility.Hidden;
            YouTube.Visibility = Visibility.Hidden;
            Discord.Visibility = Visibility.Hidden;
            VKontakte.Visibility = Visibility.Hidden;
            BottomMenu.Visibility = Visibility.Hidden;
            SelectedServer.Visibility = Visibility.Hidden;
            InformationServer.Visibility = Visibility.Hidden;
            ServerOne.Visibility = Visibility.Hidden;
            ServerTwo.Visibility = Visibility.Hidden;
            StartGame.Visibility = Visibility.Hidden;
            Help.Visibility = Visibility.Hidden;
            Rules.Visibility = Visibility.Hidden;
            SettingGame.Visibility = Visibility.Visible;
            SerialToNumber.Visibility = Visibility.Visible;
            IpToAdress.Visibility = Visibility.Visible;
            FrameToENB.Visibility = Visibility.Visible;
            FrameToVoiceChat.Visibility = Visibility.Visible;
            FrameToDeleteGame.Visibility = Visibility.Visible;
            FrameToSerialNumber.Visibility = Visibility.Visible;
            FrameToIPadress.Visibility = Visibility.Visible;
            SerialNumber.Visibility = Visibility.Visible;
            IPadress.Visibility = Visibility.Visible;
            version.Visibility = Visibility.Visible;
            NoENB.Visibility = Visibility.Visible;
            YesENB.Visibility = Visibility.Visible;
            NoVoiceChat.Visibility = Visibility.Visible;
            YesVoiceChat.Visibility = Visibility.Visible;
            Delete.Visibility = Visibility.Visible;
            ConfigGame.Visibility = Visibility.Visible;
            Screenshots.Visibility = Visibility.Visible;
            GameFolder.Visibility = Visibility.Visible;
            SetSettings.Visibility = Visibility.Visible;
            
            // Only the image for the current value is switched to its activated form, and the
            // other keeps its current image. Any ENB value other than 0 lights Yes, even though
            // the launch checks recognise only 0 and 1.
            if (Launcher.Properties.Settings.Default.ENB == 0)
            {
                NoENB.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/no_activated.png", UriKind.Relative));
            }
            else
            {
                YesENB.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/yes_activated.png", UriKind.Relative));
            }

            // The same rule for VoiceChat: 0 lights No, and every other value lights Yes.
            if (Launcher.Properties.Settings.Default.VoiceChat == 0)
            {
                NoVoiceChat.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/no_activated.png", UriKind.Relative));
            }
            else
            {
                YesVoiceChat.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/yes_activated.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Hover feedback for the donate button, reusing the same open images as the settings
        /// button.
        /// </summary>
        private void OpenDonate_MouseEnter(object sender, MouseEventArgs e)
        {
            OpenDonate.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/open_activated.png", UriKind.Relative));
        }

        private void OpenDonate_MouseLeave(object sender, MouseEventArgs e)
        {
            OpenDonate.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/open.png", UriKind.Relative));
        }

        /// <summary>
        /// Process.Start with a URL relies on the shell, which is the .NET Framework default
        /// (UseShellExecute true), so the page opens in the default browser. The link buttons below
        /// work the same way.
        /// </summary>
        private void OpenDonate_MouseDown(object sender, MouseButtonEventArgs e)
        {
            System.Diagnostics.Process.Start("http://game-portal.example/donat.html");
        }

        private void Forum_MouseEnter(object sender, MouseEventArgs e)
        {
            Forum.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/forum_activated.png", UriKind.Relative));
        }

        private void Forum_MouseLeave(object sender, MouseEventArgs e)
        {
            Forum.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/forum.png", UriKind.Relative));
        }

        private void Forum_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Opens the forum in the default browser through the shell.
            System.Diagnostics.Process.Start("http://forum.game-portal.example");
        }

        private void TechnicalSupport_MouseEnter(object sender, MouseEventArgs e)
        {
            TechnicalSupport.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/technicalsupport_activated.png", UriKind.Relative));
        }

        private void TechnicalSupport_MouseLeave(object sender, MouseEventArgs e)
        {
            TechnicalSupport.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/technicalsupport.png", UriKind.Relative));
        }

        private void TechnicalSupport_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Opens the support page in the default browser.
            System.Diagnostics.Process.Start("http://game-portal.example/teh");
        }

        private void Help_MouseEnter(object sender, MouseEventArgs e)
        {
            Help.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/help_activated.png", UriKind.Relative));
        }

        private void Help_MouseLeave(object sender, MouseEventArgs e)
        {
            Help.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/help.png", UriKind.Relative));
        }

        private void Help_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Opens the help page in the default browser.
            System.Diagnostics.Process.Start("http://game-portal.example/faq");
        }

        private void Rules_MouseEnter(object sender, MouseEventArgs e)
        {
            Rules.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/rules_activated.png", UriKind.Relative));
        }

        private void Rules_MouseLeave(object sender, MouseEventArgs e)
        {
            Rules.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/rules.png", UriKind.Relative));
        }

        private void Rules_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Opens the rules page in the default browser.
            System.Diagnostics.Process.Start("http://game-portal.example/rules");
        }

        private void Site_MouseEnter(object sender, MouseEventArgs e)
        {
            Site.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/site_activated.png", UriKind.Relative));
        }

        private void Site_MouseLeave(object sender, MouseEventArgs e)
        {
            Site.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/site.png", UriKind.Relative));
        }

        private void Site_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Opens the main site in the default browser.
            System.Diagnostics.Process.Start("https://game-portal.example");
        }

        private void YouTube_MouseEnter(object sender, MouseEventArgs e)
        {
            YouTube.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/youtube_activated.png", UriKind.Relative));
        }

        private void YouTube_MouseLeave(object sender, MouseEventArgs e)
        {
            YouTube.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/youtube.png", UriKind.Relative));
        }

        private void YouTube_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Opens the video channel in the default browser.
            System.Diagnostics.Process.Start("https://www.youtube.com/user/gameportalchannel");
        }

        private void Discord_MouseEnter(object sender, MouseEventArgs e)
        {
            Discord.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/discord_activated.png", UriKind.Relative));
        }

        private void Discord_MouseLeave(object sender, MouseEventArgs e)
        {
            Discord.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/discord.png", UriKind.Relative));
        }

        private void Discord_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Opens the chat invite page in the default browser.
            System.Diagnostics.Process.Start("http://game-portal.example/discord");
        }

        private void VKontakte_MouseEnter(object sender, MouseEventArgs e)
        {
            VKontakte.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/vkontakte_activated.png", UriKind.Relative));
        }

        private void VKontakte_MouseLeave(object sender, MouseEventArgs e)
        {
            VKontakte.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/vkontakte.png", UriKind.Relative));
        }

        private void VKontakte_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Opens the same community page the status gates open before ending the process.
            System.Diagnostics.Process.Start("http://vk.com/game_portal");
        }

        /// <summary>
        /// Selecting a card sets the server used at the next launch and updates both cards' images
        /// and the texts. The choice is saved immediately, so MainPage_Loaded restores it next
        /// time. The settings string is parsed only for the description text.
        /// </summary>
        private void ServerOne_MouseDown(object sender, MouseButtonEventArgs e)
        {
            JObject LauncherSettings = JObject.Parse(LoaderPage.LauncherSettings);
            server = "samp.game-portal.example:7777";
            SelectedServer.Text = "Lorrira область #1";
            InformationServer.Text = (string)LauncherSettings["SettingsLauncher"]["DescriptonOne"];
            ServerOne.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/serverone_activated.png", UriKind.Relative));
            ServerTwo.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/servertwo.png", UriKind.Relative));
            // Saved at once, unlike the ENB and VoiceChat toggles, which wait for
            // SetSettings_MouseDown.
            Launcher.Properties.Settings.Default.Server = "ServerOne";
            Launcher.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// The mirror of ServerOne_MouseDown for the second address. The host, port and setting
        /// value must stay in line with the ServerTwo case in MainPage_Loaded.
        /// </summary>
        private void ServerTwo_MouseDown(object sender, MouseButtonEventArgs e)
        {
            JObject LauncherSettings = JObject.Parse(LoaderPage.LauncherSettings);
            server = "samp2.game-portal.example:9999";
            SelectedServer.Text = "Lorrira область #2";
            InformationServer.Text = (string)LauncherSettings["SettingsLauncher"]["DescriptonTwo"];
            ServerTwo.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/servertwo_activated.png", UriKind.Relative));
            ServerOne.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/serverone.png", UriKind.Relative));
            Launcher.Properties.Settings.Default.Server = "ServerTwo";
            Launcher.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Hover feedback for the start image. A disabled start image after a block gets no enter
        /// or leave events.
        /// </summary>
        private void StartGame_MouseEnter(object sender, MouseEventArgs e)
        {
            StartGame.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/StartGame_activated.png", UriKind.Relative));
        }

        private void StartGame_MouseLeave(object sender, MouseEventArgs e)
        {
            StartGame.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/StartGame.png", UriKind.Relative));
        }

        /// <summary>
        /// Changes ENB in memory only. StartGame_MouseDown and timer_Tick read that in-memory
        /// value, so it applies to the next launch in this session even before
        /// SetSettings_MouseDown saves it to disk.
        /// </summary>
        private void NoENB_MouseDown(object sender, MouseButtonEventArgs e)
        {
            NoENB.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/no_activated.png", UriKind.Relative));
            YesENB.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/yes.png", UriKind.Relative));
            Launcher.Properties.Settings.Default.ENB = 0;
        }

        /// <summary>
        /// Sets ENB to 1 in memory, which selects the ENB-on blocks at the next launch.
        /// </summary>
        private void YesENB_MouseDown(object sender, MouseButtonEventArgs e)
        {
            YesENB.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/yes_activated.png", UriKind.Relative));
            NoENB.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/no.png", UriKind.Relative));
            Launcher.Properties.Settings.Default.ENB = 1;
        }

        /// <summary>
        /// Sets VoiceChat to 0 in memory, so the next launch deletes plugin_Voice.asi.
        /// </summary>
        private void NoVoiceChat_MouseDown(object sender, MouseButtonEventArgs e)
        {
            NoVoiceChat.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/no_activated.png", UriKind.Relative));
            YesVoiceChat.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/yes.png", UriKind.Relative));
            Launcher.Properties.Settings.Default.VoiceChat = 0;
        }

        /// <summary>
        /// Sets VoiceChat to 1 in memory, so the next launch fetches and verifies plugin_Voice.asi.
        /// </summary>
        private void YesVoiceChat_MouseDown(object sender, MouseButtonEventArgs e)
        {
            YesVoiceChat.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/yes_activated.png", UriKind.Relative));
            NoVoiceChat.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/no.png", UriKind.Relative));
            Launcher.Properties.Settings.Default.VoiceChat = 1;
        }

        private void Delete_MouseEnter(object sender, MouseEventArgs e)
        {
            Delete.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/delete_activated.png", UriKind.Relative));
        }

        private void Delete_MouseLeave(object sender, MouseEventArgs e)
        {
            Delete.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/delete.png", UriKind.Relative));
        }

        /// <summary>
        /// Deletes gta_sa.set from the game's user-files folder under Documents. The doubled
        /// separator between the two verbatim pieces is collapsed by Windows path handling.
        /// File.Delete does not throw for an absent file, so the confirmation appears whether or
        /// not it existed. A missing parent folder makes it throw.
        /// </summary>
        private void Delete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\GTA San Andreas User Files\" + @"\gta_sa.set");
            MessageBox.Show("Файл gta_sa.set удален!", "Debug LanlaRo", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void ConfigGame_MouseEnter(object sender, MouseEventArgs e)
        {
            ConfigGame.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/config_activated.png", UriKind.Relative));
        }

        private void ConfigGame_MouseLeave(object sender, MouseEventArgs e)
        {
            ConfigGame.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/config.png", UriKind.Relative));
        }

        /// <summary>
        /// Opens the user-files folder in Explorer through the shell. A missing folder makes
        /// Process.Start throw.
        /// </summary>
        private void ConfigGame_MouseDown(object sender, MouseButtonEventArgs e)
        {
            System.Diagnostics.Process.Start(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\GTA San Andreas User Files");
        }

        private void Screenshots_MouseEnter(object sender, MouseEventArgs e)
        {
            Screenshots.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/screenshots_activated.png", UriKind.Relative));
        }

        private void Screenshots_MouseLeave(object sender, MouseEventArgs e)
        {
            Screenshots.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/screenshots.png", UriKind.Relative));
        }

        /// <summary>
        /// Opens the screenshots folder under the user-files folder. The doubled separators are
        /// collapsed by path handling.
        /// </summary>
        private void Screenshots_MouseDown(object sender, MouseButtonEventArgs e)
        {
            System.Diagnostics.Process.Start(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\GTA San Andreas User Files\" + @"\SAMP\" + @"\screens");
        }

        private void GameFolder_MouseEnter(object sender, MouseEventArgs e)
        {
            GameFolder.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/gamefolder_activated.png", UriKind.Relative));
        }

        private void GameFolder_MouseLeave(object sender, MouseEventArgs e)
        {
            GameFolder.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/gamefolder.png", UriKind.Relative));
        }

        /// <summary>
        /// Opens the game folder the rest of this class checks and writes into.
        /// </summary>
        private void GameFolder_MouseDown(object sender, MouseButtonEventArgs e)
        {
            System.Diagnostics.Process.Start(App.path);
        }

        private void SetSettings_MouseEnter(object sender, MouseEventArgs e)
        {
            SetSettings.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/setsettings_activated.png", UriKind.Relative));
        }

        private void SetSettings_MouseLeave(object sender, MouseEventArgs e)
        {
            SetSettings.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/setsettings.png", UriKind.Relative));
        }

        /// <summary>
        /// Returns to the main view, the exact reverse of OpenSettings_MouseDown, and saves all
        /// settings with a timestamp. This is the only place the ENB and VoiceChat toggles are
        /// written to disk. DateTime.Now.ToString uses the current culture, so the stored text's
        /// format depends on the system settings.
        /// </summary>
        private void SetSettings_MouseDown(object sender, MouseButtonEventArgs e)
        {
            FrameToNickname.Visibility = Visibility.Visible;
            NickName.Visibility = Visibility.Visible;
            HideLauncher.Visibility = Visibility.Visible;
            ClosedLauncher.Visibility = Visibility.Visible;
            FrameToSettingGame.Visibility = Visibility.Visible;
            OpenSettings.Visibility = Visibility.Visible;
            FrameToDonate.Visibility = Visibility.Visible;
            OpenDonate.Visibility = Visibility.Visible;
            Forum.Visibility = Visibility.Visible;
            TechnicalSupport.Visibility = Visibility.Visible;
            Help.Visibility = Visibility.Visible;
            Rules.Visibility = Visibility.Visible;
            Site.Visibility = Visibility.Visible;
            YouTube.Visibility = Visibility.Visible;
            Discord.Visibility = Visibility.Visible;
            VKontakte.Visibility = Visibility.Visible;
            BottomMenu.Visibility = Visibility.Visible;
            SelectedServer.Visibility = Visibility.Visible;
            InformationServer.Visibility = Visibility.Visible;
            ServerOne.Visibility = Visibility.Visible;
            ServerTwo.Visibility = Visibility.Visible;
            StartGame.Visibility = Visibility.Visible;
            Help.Visibility = Visibility.Visible;
            Rules.Visibility = Visibility.Visible;
            SettingGame.Visibility = Visibility.Hidden;
            SerialToNumber.Visibility = Visibility.Hidden;
            IpToAdress.Visibility = Visibility.Hidden;
            FrameToENB.Visibility = Visibility.Hidden;
            FrameToVoiceChat.Visibility = Visibility.Hidden;
            FrameToDeleteGame.Visibility = Visibility.Hidden;
            FrameToSerialNumber.Visibility = Visibility.Hidden;
            FrameToIPadress.Visibility = Visibility.Hidden;
            SerialNumber.Visibility = Visibility.Hidden;
            IPadress.Visibility = Visibility.Hidden;
            version.Visibility = Visibility.Hidden;
            NoENB.Visibility = Visibility.Hidden;
            YesENB.Visibility = Visibility.Hidden;
            NoVoiceChat.Visibility = Visibility.Hidden;
            YesVoiceChat.Visibility = Visibility.Hidden;
            Delete.Visibility = Visibility.Hidden;
            ConfigGame.Visibility = Visibility.Hidden;
            Screenshots.Visibility = Visibility.Hidden;
            GameFolder.Visibility = Visibility.Hidden;
            SetSettings.Visibility = Visibility.Hidden;
            Launcher.Properties.Settings.Default.Setting = DateTime.Now.ToString();
            Launcher.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Closing the window ends the process at once rather than letting the application shut
        /// down normally.
        /// </summary>
        private void MainPage_Closed(object sender, EventArgs e)
        {
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
    }
}
