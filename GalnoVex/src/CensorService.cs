using System;
using System.Linq;
using MeldaRa.Util;
using UnityEngine;

namespace GalnoVex
{
    public class CensorService
    {
        /// <summary>
        /// Runs once, when the static instance is first touched. Throws if the "censored" TextAsset
        /// is missing from Resources.
        /// </summary>
        private CensorService()
        {
            // Censored words list, with few modifications & clean ups
            var textAsset = Resources.Load("censored") as TextAsset;
            Data = textAsset.text;
            // Splits on CRLF, LF or CR, so a list saved with any line endings gives one entry per
            // line. Blank lines are dropped.
            var lines = Data.Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            Censor = new Censor(lines);
        }

        private static readonly CensorService _instance = new CensorService();
        public static CensorService Instance
        {
            get { return _instance; }
        }

        private Censor Censor;

        public string CensorText(string text)
        {
            return Censor.CensorText(text);
        }

        public string Data;
    }
}
