/*
 * Lets only one copy run, then requires a working directory without Cyrillic letters and an
 * available network, killing the process after an error box at the first failed check; once all
 * checks pass, it deletes enb2*.bmp files in that directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace Launcher
{
    /// <summary>
    /// App.xaml
    /// </summary>
    public partial class App : Application
    {
        // Mutex based on the global GUID of the product.
        private readonly Mutex _mutex = new Mutex(false, "{c7da71e8-e569-4917-a57e-86e117520f96}");
        /// <summary>
        /// Read once when the type is initialised, so this is the process working directory, which
        /// can differ from the executable's folder.
        /// </summary>
        public static string path = Environment.CurrentDirectory;

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Waits up to 500 ms for the named system-wide mutex; a second launch gets false while
            // the first still holds it.
            if (!_mutex.WaitOne(500, false))
            {
                MessageBox.Show("PremierLauncher уже запущен, закройте приложение для повторного запуска!", "Debug PremierLauncher", MessageBoxButton.OK, MessageBoxImage.Error);
                Process.GetCurrentProcess().Kill();
            }
            else
            {
                Regex regex = new Regex(@"^([^а-яА-Я]+)$");
                // The pattern accepts only a non-empty path with no character in the а–я or А–Я
                // ranges.
                if (!regex.IsMatch(path))
                {
                    MessageBox.Show("Ваш путь к игре содержит русские символы!\nПример для использования: С:\\Games\\PremierGame", "Debug PremierLauncher", MessageBoxButton.OK, MessageBoxImage.Error);
                    Process.GetCurrentProcess().Kill();
                }
                else
                {
                    // True when any non-loopback interface is up; it does not test that a server
                    // is reachable.
                    if (!(System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable()))
                    {
                        MessageBox.Show("Отсуствует или ограниченно интернет-соединение;\nПроверьте настройки вашего интернет-подключения;", "Debug PremierLauncher", MessageBoxButton.OK, MessageBoxImage.Error);
                        Process.GetCurrentProcess().Kill();
                    }
                    else
                    {
                        // Находим все файлы в директории, которые соответствуют определенному паттерну
                        string[] files = Directory.GetFiles(path, "enb2*.bmp");

                        // Перебираем найденные файлы и удаляем их
                        foreach (string file in files)
                        {
                            if (file != "enbpalette.bmp")
                                File.Delete(file);
                        }
                    }
                }
            }
        }
    }
}
