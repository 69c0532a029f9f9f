using System;
using System.IO;
using System.Linq;
using System.Net;
using ChartboostSDK;
using GoogleMobileAds.Api;
using PromoServer;
using UnityEngine;
using UnityGameApp;

namespace Example
{
    /// <summary>
    /// Starts the promo server and the game, then plays one typed command a line until the game
    /// quits or the input ends. --offline stays offline; --no-fill makes every ad fail to load.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            using (var server = new PromoSettingsServer())
            {
                WebRequest.DefaultWebProxy = new WebProxy(server.Address);
                ServicePointManager.ServerCertificateValidationCallback = server.Validate;
                Application.persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), GameManager.PACKAGE_NAME);
                Application.internetReachability = args.Contains("--offline") ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
                Chartboost.NoFill = InterstitialAd.NoFill = args.Contains("--no-fill");
                Engine.SceneBuilder = Scenes.Build;

                var player = new ConsolePlayer { RealTime = true };
                player.Start();
                string line;
                while (!Application.HasQuit && (line = Console.ReadLine()) != null)
                {
                    try
                    {
                        player.Command(line);
                    }
                    catch (Exception e) when (e is FormatException || e is ArgumentException)
                    {
                        Console.WriteLine("Not understood: " + line);
                    }
                }
            }
        }
    }
}
