/*
 * Runs the game viewer from the console for a game file. It gives the viewer the file's bytes as
 * start-up parameters, then clicks Start on the page it shows. After that it raises a frame about
 * every 33 ms while the view model stays active, printing one line each time the clock changes.
 * Button names given after the file are clicked in order, at most one a second.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using EuroManager.Presentation.WebPortal.GameViewer;

namespace EuroManager.Presentation.WebPortal.GameViewer.Example
{
    /// <summary>
    /// Plays the web page's and the plug-in's part: passes the game file named first, base64, as
    /// the "GameData" start-up parameter, clicks Start, then shows frames until the match ends,
    /// clicking the buttons named after the file one a second.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // With no arguments the dictionary stays empty and no GameData key reaches Startup at
            // all.
            var initParams = new Dictionary<string, string>();
            if (args.Length > 0)
            {
                initParams["GameData"] = Convert.ToBase64String(File.ReadAllBytes(args[0]));
            }

            var app = new App();
            PluginHost.Start(app, initParams);
            // Read after Start returns, so RootVisual holds whatever Startup set; the casts throw
            // if the page or its DataContext is of another type.
            var page = (FrameworkElement)app.RootVisual;
            var viewModel = (MainViewModel)page.DataContext;
            PluginHost.Click((Button)page.FindName("StartButton"));

            // Arguments after the file name are x:Name values of buttons, clicked first to last.
            var buttons = new Queue<string>(args.Skip(1));
            // Started before the loop, so even the first queued click waits one second after
            // Start.
            Stopwatch sinceClick = Stopwatch.StartNew();
            // Null differs from any clock time, so the first frame is always printed.
            TimeSpan? shown = null;
            while (viewModel.IsActive)
            {
                PluginHost.RaiseRendering();
                if (viewModel.Clock.Time != shown)
                {
                    shown = viewModel.Clock.Time;
                    Console.WriteLine("{0:00}:{1:00}  {2}-{3}  ball {4:0.0},{5:0.0}  {6}",
                        viewModel.Clock.Minutes, viewModel.Clock.Seconds, viewModel.Score.Score1, viewModel.Score.Score2,
                        viewModel.Ball.X, viewModel.Ball.Y,
                        string.Join("  ", viewModel.Players.Select(p => string.Format("#{0} {1:0.0},{2:0.0}", p.Number, p.X, p.Y))));
                }

                // The stopwatch restarts on each click, so the one-second gap is counted from the
                // last click, not from start.
                if (buttons.Count > 0 && sinceClick.Elapsed.TotalSeconds >= 1)
                {
                    string name = buttons.Dequeue();
                    Console.WriteLine("click " + name);
                    PluginHost.Click((Button)page.FindName(name));
                    sinceClick.Restart();
                }

                // About 30 frames a second, less whatever the frame's own work takes.
                Thread.Sleep(33);
            }
        }
    }
}
