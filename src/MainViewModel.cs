/*
 * Plays back a recorded game. Start decodes Base64 JSON into GameData, builds Clock, Score, Ball
 * and Player models, and fills a list of updates for every frame, each update holding one of those
 * models. Each UpdateFrame call turns the wall-clock time since the last call into game seconds,
 * scaled by Speed and negated while rewinding, and from that into a frame index. UpdateToFrame
 * then steps previousFrameIndex one frame at a time towards that index, performing or reverting
 * each frame's updates. Play, Pause and Rewind only switch three exclusive flags that UpdateFrame
 * reads; reaching the frame count clears IsActive, which stops further updates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using EuroManager.Presentation.WebPortal.GameViewer.Data;
using EuroManager.Presentation.WebPortal.GameViewer.Models;
using EuroManager.Presentation.WebPortal.GameViewer.Updates;
using EuroManager.Presentation.WebPortal.GameViewer.Utilities;

namespace EuroManager.Presentation.WebPortal.GameViewer
{
    /// <summary>
    /// Implements ISpeedController so that SpeedUpdate instances can set Speed on this view model.
    /// </summary>
    public class MainViewModel : INotifyPropertyChanged, ISpeedController
    {
        #region Fields
        /// <summary>
        /// Speed multiplier of 1; it is the initial Speed and is set again when a highlight's start
        /// frame is performed.
        /// </summary>
        private static readonly float normalSpeed = 1f;
        private DateTime previousTime;
        /// <summary>
        /// Game time in seconds reached so far. UpdateFrame keeps it at zero or above, and
        /// multiplying it by Fps gives the frame to show.
        /// </summary>
        private float elapsedTime;
        /// <summary>
        /// Number of ball samples the game spans, FrameCount divided by Fps / BallFps; it bounds
        /// the sample lookups in CreateBallLocationUpdate.
        /// </summary>
        private int ballFrameCount;
        private int playerFrameCount;

        /// <summary>
        /// Seconds between two ball samples, 1 / BallFps, which is passed with each ball update.
        /// </summary>
        private float ballFrameTime;
        private float playerFrameTime;

        /// <summary>
        /// Kept from Start; UpdateFrame, UpdateToFrame and CreatePlayerLocationUpdate read its Fps
        /// and FrameCount.
        /// </summary>
        private GameData result = null;
        private Clock clock = null;
        private Score score = null;
        private Ball ball = null;
        private IEnumerable<Player> players = null;

        /// <summary>
        /// Each frame index from 0 to FrameCount - 1 gets one list. That list holds any clock
        /// ticks and goals, one ball update, one update per player and any highlight's start.
        /// </summary>
        private Dictionary<int, IList<IGameUpdate>> updatesByFrame = new Dictionary<int, IList<IGameUpdate>>();

        private bool hasStarted = false;
        private bool isActive = false;
        private bool isPlaying = false;
        private bool isPaused = false;
        private bool isRewinding = false;
        private float speed = normalSpeed;

        /// <summary>
        /// Last frame whose updates were applied; -1 means none yet, so the first step forward
        /// lands on frame 0.
        /// </summary>
        private int previousFrameIndex = -1;
        #endregion
        #region Constructors
        /// <summary>
        /// The commands only forward to private methods; StartCommand passes its Base64 game data
        /// string, and the others ignore their parameter.
        /// </summary>
        public MainViewModel()
        {
            // Exposes Commands.
            StartCommand = new DelegateCommand<string>(s => Start(s));
            PlayCommand = new DelegateCommand<object>(o => Play());
            PauseCommand = new DelegateCommand<object>(o => Pause());
            RewindCommand = new DelegateCommand<object>(o => Rewind());
            UpdateFrameCommand = new DelegateCommand<object>(o => UpdateFrame());
        }
        #endregion
        #region Properties
        public event PropertyChangedEventHandler PropertyChanged;

        public ICommand StartCommand { get; private set; }
        public ICommand PauseCommand { get; private set; }
        public ICommand RewindCommand { get; private set; }
        public ICommand PlayCommand { get; private set; }
        public ICommand UpdateFrameCommand { get; private set; }

        public bool HasStarted {
            get {
                return hasStarted;
            }
            private set {
                hasStarted = value;
                RaisePropertyChanged("HasStarted");
            }
        }

        public bool IsActive {
            get {
                return isActive;
            }
            private set {
                isActive = value;
                RaisePropertyChanged("IsActive");
            }
        }

        public bool IsPlaying {
            get {
                return isPlaying;
            }
            private set {
                isPlaying = value;
                RaisePropertyChanged("IsPlaying");
            }
        }

        public bool IsPaused {
            get {
                return isPaused;
            }
            private set {
                isPaused = value;
                RaisePropertyChanged("IsPaused");
            }
        }

        public bool IsRewinding {
            get {
                return isRewinding;
            }
            private set {
                isRewinding = value;
                RaisePropertyChanged("IsRewinding");
            }
        }

        public float Speed {
            get {
                return speed;
            }
            // Public, and also set by SpeedUpdate; UpdateFrame scales the whole interval since its
            // previous call by the value current at the call.
            set {
                speed = value;
                RaisePropertyChanged("Speed");
            }
        }

        public Clock Clock {
            get {
                return clock;
            }
            private set {
                clock = value;
                RaisePropertyChanged("Clock");
            }
        }

        public Score Score {
            get {
                return score;
            }
            private set {
                score = value;
                RaisePropertyChanged("Score");
            }
        }

        public Ball Ball {
            get {
                return ball;
            }
            private set {
                ball = value;
                RaisePropertyChanged("Ball");
            }
        }

        public IEnumerable<Player> Players {
            get {
                return players;
            }
            private set {
                players = value;
                RaisePropertyChanged("Players");
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Models must exist before updates are built, because each update is created with a model
        /// instance. previousTime is reset so that the first UpdateFrame measures from here.
        /// </summary>
        private void Start(string gameData)
        {
            result = LoadGameResult(gameData);
            CreateModels(result);
            CreateGameUpdates(result, updatesByFrame);
            previousTime = DateTime.Now;
            HasStarted = true;
            IsActive = true;
            Play();
        }

        private GameData LoadGameResult(string gameData)
        {
            GameData result;
            // The decoded bytes are JSON read by DataContractJsonSerializer as GameData.
            byte[] byteArray = Convert.FromBase64String(gameData);
            using (MemoryStream stream = new MemoryStream(byteArray)) {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(GameData));
                result = (GameData)serializer.ReadObject(stream);
            }
            // With Fps 25, BallFps 5 and 100 frames, the ratio is 5, so ballFrameCount is 20
            // samples and ballFrameTime is 0.2 s.
            ballFrameCount = (int)(result.FrameCount / ((float)result.Fps / result.BallFps));
            playerFrameCount = (int)(result.FrameCount / ((float)result.Fps / result.PlayerFps));
            ballFrameTime = 1f / result.BallFps;
            playerFrameTime = 1f / result.PlayerFps;

            return result;
        }

        private void CreateModels(GameData result)
        {
            Clock = new Clock();
            Score = new Score();
            Ball = new Ball();
            // Players keep the order of result.Players; CreatePlayerUpdates relies on this to pair
            // each model with its data by position.
            Players = result.Players.Select(p => new Player(p.Team, p.Number)).ToArray();
        }

        private void CreateGameUpdates(GameData result, IDictionary<int, IList<IGameUpdate>> updates)
        {
            // Initialize update lists per frame index.
            for (int i = 0; i < result.FrameCount; i++) {
                updates[i] = new List<IGameUpdate>();
            }

            // Each kind is added for all frames before the next kind, so every frame's list runs
            // clock, score, ball, players, speed. A frame index in the data outside 0 to
            // FrameCount - 1 makes the dictionary lookup throw KeyNotFoundException.
            CreateClockUpdates(result, updates);
            CreateScoreUpdates(result.Score1Updates, GameTeam.Team1, updates);
            CreateScoreUpdates(result.Score2Updates, GameTeam.Team2, updates);
            CreateBallUpdates(result, updates);
            CreatePlayerUpdates(result, updates);
            CreateSpeedUpdates(result, updates);
        }

        private void CreateClockUpdates(GameData result, IDictionary<int, IList<IGameUpdate>> updates)
        {
            for (int i = 0; i < result.TimeUpdates.Length; i++) {
                int frameIndex = result.TimeUpdates[i];
                // The i-th entry is the frame at which the clock reaches i + 1 seconds; for
                // example, TimeUpdates[0] = 25 sets the clock to 1 second at frame 25.
                updates[frameIndex].Add(new ClockUpdate(clock, TimeSpan.FromSeconds(i + 1)));
            }
        }

        private void CreateScoreUpdates(int[] scoreUpdates, GameTeam team, IDictionary<int, IList<IGameUpdate>> updates)
        {
            for (int i = 0; i < scoreUpdates.Length; i++) {
                // scoreUpdates[i] is the frame at which the team's score becomes i + 1.
                updates[scoreUpdates[i]].Add(new ScoreUpdate(score, team, i + 1));
            }
        }

        private void CreateBallUpdates(GameData result, IDictionary<int, IList<IGameUpdate>> updates)
        {
            for (int i = 0; i < result.FrameCount; i++) {
                updates[i].Add(CreateBallLocationUpdate(result, i));
            }
        }

        private IGameUpdate CreateBallLocationUpdate(GameData result, int frameIndex)
        {
            // Maps a display frame to a ball sample. With Fps 25 and BallFps 5, frame 12 gives 12
            // / 5 = 2.4, truncated to sample 2, and the update runs from sample 2 to sample 3.
            int actualFrameIndex = (int)(frameIndex / ((float)result.Fps / result.BallFps));

            // A sample needs a following sample; with 20 samples, frames 95 to 99 map to sample 19
            // and get an EmptyUpdate.
            if (actualFrameIndex < 0 || actualFrameIndex + 1 >= ballFrameCount) {
                return new EmptyUpdate();
            }

            return new BallLocationUpdate(
                ball,
                ballFrameTime,
                result.Ball.X[actualFrameIndex],
                result.Ball.Y[actualFrameIndex],
                result.Ball.X[actualFrameIndex + 1],
                result.Ball.Y[actualFrameIndex + 1]);
        }
        
        private void CreatePlayerUpdates(GameData result, IDictionary<int, IList<IGameUpdate>> updates)
        {
            for (int i = 0; i < result.FrameCount; i++) {
                int index = 0;
                foreach (var player in players) {
                    // index walks result.Players in step with players, so both must have the same
                    // order and count.
                    updates[i].Add(CreatePlayerLocationUpdate(player, result.Players[index], i));
                    index++;
                }
            }
        }

        private IGameUpdate CreatePlayerLocationUpdate(Player player, PlayerData playerData, int frameIndex)
        {
            // Fps comes from the result field, not a parameter, so Start must already have set it.
            // The mapping and bounds work as for the ball, using PlayerFps and playerFrameCount.
            int actualFrameIndex = (int)(frameIndex / ((float)result.Fps / result.PlayerFps));

            if (actualFrameIndex < 0 || actualFrameIndex + 1 >= playerFrameCount) {
                return new EmptyUpdate();
            }

            return new PlayerLocationUpdate(
                player,
                playerFrameTime,
                playerData.X[actualFrameIndex],
                playerData.Y[actualFrameIndex],
                playerData.X[actualFrameIndex + 1],
                playerData.Y[actualFrameIndex + 1],
                playerData.Angle[actualFrameIndex],
                playerData.Angle[actualFrameIndex + 1]);
        }

        private void CreateSpeedUpdates(GameData result, IDictionary<int, IList<IGameUpdate>> updates)
        {
            // Each StartFrame must be a valid frame index; the SpeedUpdate resets Speed to normal
            // when that frame's updates are performed.
            foreach (var highlight in result.Highlights) {
                // A highlight is watched at normal speed.
                updates[highlight.StartFrame].Add(new SpeedUpdate(this, normalSpeed));
            }
        }

        /// <summary>
        /// The three flags are kept mutually exclusive. None of these methods touches IsActive, so
        /// once playback has ended UpdateFrame stays idle whatever they set.
        /// </summary>
        private void Play()
        {
            IsPlaying = true;
            IsPaused = false;
            IsRewinding = false;
        }

        private void Pause()
        {
            IsPlaying = false;
            IsPaused = true;
            IsRewinding = false;
        }

        private void Rewind()
        {
            IsPlaying = false;
            IsPaused = false;
            IsRewinding = true;
        }

        private void UpdateFrame()
        {
            // Does nothing before Start or after the last frame, because IsActive is false in both
            // cases.
            if (IsActive) {
                if (IsPaused) {
                    // Moving previousTime on while paused keeps the paused interval out of
                    // elapsedTime when play resumes.
                    previousTime = DateTime.Now;
                }
                else {
                    var now = DateTime.Now;
                    // For example, 0.1 s of real time at Speed 2 adds 0.2 game seconds, or removes
                    // 0.2 while rewinding.
                    elapsedTime += (float)(now - previousTime).TotalSeconds * (IsRewinding ? -Speed : Speed);
                    previousTime = now;

                    // Rewinding past the start stops at 0, which keeps frameIndex at zero or
                    // above.
                    if (elapsedTime < 0f) {
                        elapsedTime = 0f;
                    }

                    // At Fps 25, 2.0 game seconds give frame 50.
                    var frameIndex = (int)(elapsedTime * result.Fps);
                    UpdateToFrame(frameIndex);
                }
            }
        }

        private void UpdateToFrame(int frameIndex)
        {
            // Reaching FrameCount ends playback; frames between previousFrameIndex and the end are
            // not stepped through.
            if (frameIndex >= result.FrameCount) {
                IsActive = false;
            } else if (frameIndex >= 0) {

                // update all frames up to current frame.
                while ((IsRewinding && previousFrameIndex > frameIndex) ||
                    (!IsRewinding && previousFrameIndex < frameIndex)) {
                    // For example, rewinding from frame 10 to frame 8 reverts frame 10's updates
                    // and then frame 9's, leaving previousFrameIndex at 8.
                    previousFrameIndex += IsRewinding ? - 1 : 1;
                    // Going forward the frame reached is performed; going back the frame left is
                    // reverted.
                    PerformUpdates(updatesByFrame[IsRewinding ? previousFrameIndex + 1 : previousFrameIndex], elapsedTime, IsRewinding);
                }

                // process current frame
                // The frame shown is performed, while rewinding too.
                PerformUpdates(updatesByFrame[previousFrameIndex], elapsedTime, false);
            }
        }

        /// <summary>
        /// Perform and Revert both receive the current game time, not the time of the frame being
        /// stepped.
        /// </summary>
        private void PerformUpdates(IEnumerable<IGameUpdate> updates, float elapsedTime, bool isRewinding)
        {
            foreach (var update in updates) {
                if (isRewinding) {
                    update.Revert(elapsedTime);
                } else {
                    update.Perform(elapsedTime);
                }
            }
        }

        /// <summary>
        /// PropertyChanged is null when nothing has subscribed, so the event is raised only when
        /// there is a listener.
        /// </summary>
        private void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
