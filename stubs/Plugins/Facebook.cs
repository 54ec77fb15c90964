// Stand-in for the Facebook SDK for Unity (Facebook.Unity): there is no Facebook here, so it initialises but never signs anyone in.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        string Error { get; }

        bool Cancelled { get; }
    }

    public interface ILoginResult : IResult
    {
    }

    /// <summary>Init completes at the next frame; every login answers with an error and nobody logged in.</summary>
    public static class FB
    {
        sealed class LoginResult : ILoginResult
        {
            public string Error => "Facebook sign-in is not available.";

            public bool Cancelled => false;
        }

        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn => false;

        public static void Init(InitDelegate onInitComplete = null)
        {
            Engine.Post(() =>
            {
                IsInitialized = true;
                onInitComplete?.Invoke();
            });
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            Engine.Post(() => callback?.Invoke(new LoginResult()));
        }
    }
}
