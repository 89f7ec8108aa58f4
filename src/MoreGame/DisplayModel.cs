using UnityEngine;

namespace MoreGame
{
    /// <summary>A promoted app as the more-games icon shows it.</summary>
    public class DisplayModel
    {
        public string packageName;
        public string textureId;
        public Texture2D icon;
        public bool isNew;
    }
}
