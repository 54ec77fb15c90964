using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using Newtonsoft.Json;
using UnityEngine;

namespace GalnoVex
{
    /// <summary>
    /// The installs (the player's accounts) kept on this device, in PlayerPrefs as JSON; the one
    /// marked IsCurrent is the one the game logs in with, also held as GameInstall.Main.
    /// </summary>
    public class GameInstalls
    {
        private const string PrefsKey = "GameInstalls";

        private static GameInstalls Loaded;

        private List<GameInstall> Installs = new List<GameInstall>();

        public delegate void OnCurrentUpdatedEvent();

        public OnCurrentUpdatedEvent OnCurrentUpdated = () => { };

        /// <summary>
        /// The current install of the installs last loaded; null before Load or while none is
        /// current.
        /// </summary>
        public static GameInstall Current
        {
            get { return Loaded != null ? Loaded.GetCurrent() : null; }
        }

        public static GameInstalls Load()
        {
            Loaded = new GameInstalls();
            string json = PlayerPrefs.GetString(PrefsKey, string.Empty);
            if (json.Length > 0)
            {
                Loaded.Installs = JsonConvert.DeserializeObject<List<GameInstall>>(json);
            }

            GameInstall.Main = Loaded.GetCurrent();
            return Loaded;
        }

        /// <summary>
        /// Forgets every stored install, so the next start makes a new one.
        /// </summary>
        public static void DeleteAll()
        {
            PlayerPrefs.DeleteKey(PrefsKey);
            if (Loaded != null)
            {
                Loaded.Installs.Clear();
            }

            GameInstall.Main = null;
        }

        public GameInstall GetCurrent()
        {
            return Installs.FirstOrDefault(i => i.IsCurrent);
        }

        /// <summary>
        /// Stores the install (in place of the stored one with its Id) as the current one and
        /// raises OnCurrentUpdated.
        /// </summary>
        public void SetCurrent(GameInstall gameInstall)
        {
            Installs.RemoveAll(i => i.Id == gameInstall.Id);
            Installs.ForEach(i => i.IsCurrent = false);
            gameInstall.IsCurrent = true;
            Installs.Add(gameInstall);
            PlayerPrefs.SetString(PrefsKey, JsonConvert.SerializeObject(Installs));
            GameInstall.Main = gameInstall;
            OnCurrentUpdated();
        }
    }
}
