/*
 * Tests playback by driving the viewer through the same calls the web page makes. Each test builds
 * a fresh App and starts it, with or without GameData. It then clicks Start and raises one frame.
 * From there it raises frames on the real clock and polls the view model until a condition holds
 * or time runs out. Buttons are clicked by their x:Name, so the page's Click handlers and Command
 * bindings are exercised.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using EuroManager.Presentation.WebPortal.GameViewer.Data;
using EuroManager.Presentation.WebPortal.GameViewer.Models;
using Xunit;

namespace EuroManager.Presentation.WebPortal.GameViewer.Tests
{
    /// <summary>
    /// Each test starts the viewer as the web page does, on example/game.json: 20 s at 20 fps, the
    /// ball sampled at 10 fps and the players at 4, goals at frames 120 (team 1) and 260 (team 2),
    /// a highlight from frame 100. The tests of this class share the plug-in and run one by one.
    /// </summary>
    public class PlaybackTests
    {
        /// <summary>
        /// Read from the working directory once for the class; gameData holds the same bytes
        /// base64-encoded, as the page passes them.
        /// </summary>
        private static readonly byte[] gameJson = File.ReadAllBytes("game.json");
        private static readonly string gameData = Convert.ToBase64String(gameJson);

        private MainPage page;

        /// <summary>
        /// Reads DataContext on each use, so it always reflects the page of the current test.
        /// </summary>
        private MainViewModel ViewModel
        {
            get { return (MainViewModel)page.DataContext; }
        }

        /// <summary>
        /// Null data leaves out the GameData key entirely rather than passing an empty value.
        /// </summary>
        private void Start(string data)
        {
            var app = new App();
            var initParams = new Dictionary<string, string>();
            if (data != null)
            {
                initParams["GameData"] = data;
            }

            PluginHost.Start(app, initParams);
            page = (MainPage)app.RootVisual;
            Click("StartButton");
            // One frame right after Start, so every test begins with the viewer having handled a
            // rendering.
            PluginHost.RaiseRendering();
        }

        private void Click(string name)
        {
            PluginHost.Click((Button)page.FindName(name));
        }

        /// <summary>
        /// Raises frames until the condition holds, for 10 seconds at the most
        /// </summary>
        private bool RunUntil(Func<bool> condition)
        {
            // The condition is checked before any frame, so one that already holds returns true
            // without rendering.
            Stopwatch stopwatch = Stopwatch.StartNew();
            while (!condition())
            {
                // Checked only while the condition fails; callers wrap the result in Assert.True,
                // so a timeout fails the test.
                if (stopwatch.Elapsed.TotalSeconds > 10)
                {
                    return false;
                }

                // About 10 ms between frames.
                Thread.Sleep(10);
                PluginHost.RaiseRendering();
            }

            return true;
        }

        private void RunFor(double seconds)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            // RunUntil's result is ignored here; a wait over 10 seconds would end at 10.
            RunUntil(() => stopwatch.Elapsed.TotalSeconds >= seconds);
        }

        /// <summary>
        /// Asserts that the location lies within the samples of the second that the clock shows
        /// </summary>
        private void AssertWithinSecond(float x, float y, float[] xs, float[] ys, int fps)
        {
            // For example, at 1 s with 10 fps this takes samples 10 to 20: the second's own
            // samples plus the first of the next.
            int first = ViewModel.Clock.Seconds * fps;
            Assert.InRange(x, xs.Skip(first).Take(fps + 1).Min(), xs.Skip(first).Take(fps + 1).Max());
            Assert.InRange(y, ys.Skip(first).Take(fps + 1).Min(), ys.Skip(first).Take(fps + 1).Max());
        }

        [Fact]
        public void PlaysTheClockAndMovesBallAndPlayersBetweenTheirSamples()
        {
            // Started before Start, so the upper bound covers start-up too and the clock may not
            // run ahead of wall time at speed 1.
            Stopwatch sinceStart = Stopwatch.StartNew();
            Start(gameData);
            RunFor(1.5);

            Assert.True(ViewModel.HasStarted && ViewModel.IsPlaying);
            Assert.InRange(ViewModel.Clock.Time.TotalSeconds, 1, sinceStart.Elapsed.TotalSeconds);
            // The same bytes, read independently, supply the samples to compare against.
            var game = (GameData)new DataContractJsonSerializer(typeof(GameData)).ReadObject(new MemoryStream(gameJson));
            AssertWithinSecond(ViewModel.Ball.X, ViewModel.Ball.Y, game.Ball.X, game.Ball.Y, game.BallFps);
            for (int i = 0; i < game.Players.Length; i++)
            {
                // Players are matched to the file's players by position.
                Player player = ViewModel.Players.ElementAt(i);
                PlayerData data = game.Players[i];
                AssertWithinSecond(player.X, player.Y, data.X, data.Y, game.PlayerFps);
            }
        }

        [Fact]
        public void PausedTimeIsNotPlayed()
        {
            Start(gameData);
            // Paused before any play time passes.
            Click("PauseButton");
            RunFor(1.5);
            Assert.Equal(TimeSpan.Zero, ViewModel.Clock.Time);

            Click("PlayButton");
            // One frame after Play must not make up the 1.5 s spent paused.
            PluginHost.RaiseRendering();
            Assert.True(ViewModel.IsPlaying);
            Assert.Equal(TimeSpan.Zero, ViewModel.Clock.Time);
        }

        [Fact]
        public void RewindTakesTheClockBackAndStopsAtZero()
        {
            Start(gameData);
            // At speed 5 the clock reaches 3 s in about 0.6 s of wall time.
            ViewModel.Speed = 5;
            Assert.True(RunUntil(() => ViewModel.Clock.Seconds >= 3));

            Click("RewindButton");
            int shown = ViewModel.Clock.Seconds;
            // Checked every frame: while rewinding, the shown second never rises before reaching
            // zero.
            Assert.True(RunUntil(() =>
            {
                Assert.True(ViewModel.Clock.Seconds <= shown);
                shown = ViewModel.Clock.Seconds;
                return ViewModel.Clock.Time == TimeSpan.Zero;
            }));
            // Another 0.3 s shows that rewind halts at zero rather than ending playback.
            RunFor(0.3);
            Assert.True(ViewModel.IsActive);
            Assert.Equal(TimeSpan.Zero, ViewModel.Clock.Time);
        }

        [Fact]
        public void GoalsShowForTheirTeamAndRewindTakesThemBack()
        {
            Start(gameData);
            ViewModel.Speed = 5;
            // Team 1's goal at frame 120 falls at 6 s at 20 fps; the highlight at frame 100 is 5
            // s.
            Assert.True(RunUntil(() => ViewModel.Score.Score1 == 1));
            Assert.Equal(0, ViewModel.Score.Score2);
            // The highlight at 5 s brought the speed back to normal.
            ViewModel.Speed = 5;
            Assert.True(RunUntil(() => ViewModel.Score.Score2 == 1));
            // Team 2's goal at frame 260 falls at 13 s.
            Assert.True(ViewModel.Clock.Seconds >= 13);

            Click("RewindButton");
            Assert.True(RunUntil(() => ViewModel.Score.Score2 == 0));
            Assert.Equal(1, ViewModel.Score.Score1);
            Assert.True(RunUntil(() => ViewModel.Score.Score1 == 0));
            // Going back past frame 120 (6 s) takes team 1's goal away.
            Assert.True(ViewModel.Clock.Seconds < 6);
        }

        [Fact]
        public void StopsPastTheLastFrame()
        {
            Start(gameData);
            ViewModel.Speed = 10;
            // The highlight resets the speed to 1; speed 10 is set again to reach the end quickly.
            Assert.True(RunUntil(() => ViewModel.Speed == 1));
            ViewModel.Speed = 10;
            Assert.True(RunUntil(() => !ViewModel.IsActive));
            // 400 frames at 20 fps; the last, frame 399, lies at 19.95 s, so the clock shows 19.
            Assert.Equal(19, ViewModel.Clock.Seconds);
        }

        [Fact]
        public void HighlightBringsSpeedBackToNormalOnce()
        {
            Start(gameData);
            ViewModel.Speed = 4;
            Assert.True(RunUntil(() => ViewModel.Speed == 1));
            Assert.True(ViewModel.Clock.Seconds >= 5);

            // Speed 3, then a rewind below 4 s, before the 5 s highlight, and playing back past
            // it.
            ViewModel.Speed = 3;
            Click("RewindButton");
            Assert.True(RunUntil(() => ViewModel.Clock.Seconds < 4));
            Click("PlayButton");
            Assert.True(RunUntil(() => ViewModel.Clock.Seconds >= 6));
            // The speed stays 3, so passing the highlight again does not reset it.
            Assert.Equal(3, ViewModel.Speed);
        }

        [Fact]
        public void PlayerTurnsTheShortWayAcross180Degrees()
        {
            // Team 2's keeper looks at 175 and -175 degrees by turns.
            Start(gameData);
            ViewModel.Speed = 5;
            Player keeper = ViewModel.Players.ElementAt(2);
            Assert.True(RunUntil(() =>
            {
                // Turning from 175 to -175 the long way would pass through 0; every frame up to 2
                // s must stay within 10 degrees of 180.
                Assert.True(Math.Abs(keeper.Angle) >= 170);
                return ViewModel.Clock.Seconds >= 2;
            }));
        }

        [Fact]
        public void StartWithoutGameDataIsReportedToThePageAndHandled()
        {
            // HtmlWindow.Eval writes to Console.Error, so the page's script is captured here and
            // the real writer is restored even if Start throws.
            TextWriter error = Console.Error;
            var browser = new StringWriter();
            Console.SetError(browser);
            try
            {
                Start(null);
            }
            finally
            {
                Console.SetError(error);
            }

            Assert.Contains("throw new Error(\"Unhandled Error in Silverlight Application", browser.ToString());
            // The report has to name the missing parameter.
            Assert.Contains("'GameData'", browser.ToString());
            // Start returned without throwing, and Run rethrows unless Handled is set, so the
            // failure was handled; the viewer stays unstarted yet Play still works.
            Assert.False(ViewModel.HasStarted);
            Click("PlayButton");
            PluginHost.RaiseRendering();
            Assert.True(ViewModel.IsPlaying);
        }
    }
}
