using MeldaRa;
using UnityEngine;

namespace GalnoVex
{
    /// <summary>
    /// The server's clock as seen by the client, in the server's seconds: every message carrying
    /// a server time resets it, and between messages it runs on in real time.
    /// </summary>
    public class GameTimer : IGameTimer
    {
        public enum Mode
        {
            /// <summary>
            /// Runs while a game is on, in real time, so a slowed or paused game does not slow
            /// the turn clock.
            /// </summary>
            GameActive
        }

        private readonly Mode TimerMode;
        private double ServerTimeAtReset;
        private float RealTimeAtReset;

        public GameTimer(Mode mode)
        {
            TimerMode = mode;
            RealTimeAtReset = Time.realtimeSinceStartup;
        }

        public void Reset(double serverTime)
        {
            ServerTimeAtReset = serverTime;
            RealTimeAtReset = Time.realtimeSinceStartup;
        }

        public double Seconds()
        {
            return ServerTimeAtReset + (Time.realtimeSinceStartup - RealTimeAtReset);
        }

        public double SecondsUntilSwap(double nextSwapAt)
        {
            return nextSwapAt - Seconds();
        }

        public double SecondsUntilTurnExpires(double turnExpiresAt)
        {
            return turnExpiresAt - Seconds();
        }
    }
}
