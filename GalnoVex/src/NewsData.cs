/*
 * Plain data for one news entry: id, priority, banner, header, release time and body.
 */
using UnityEngine;
using System;

namespace GalnoVex
{
    public class NewsData
    {
        public int Id;
        public int Priority;
        public Sprite BannerImage;
        public string Header;
        public DateTime NewsReleaseDateTime;
        public string Body;
    }
}
