using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace MoreGame
{
    /// <summary>
    /// Holds the promoted apps that WJUtils.InitPromote gives it, hands them out in turn, and reports
    /// what the icon shows and what is clicked.
    /// </summary>
    public class PromoteManager : MonoSingleton<PromoteManager>
    {
        private readonly List<DisplayModel> mModels = new List<DisplayModel>();
        private int mNext;

        public int Count { get { return mModels.Count; } }

        // json: [{"packageName", "textureId", "icon" (a PNG path), "isNew"}].
        public void Init(string json)
        {
            mModels.Clear();
            mNext = 0;
            foreach (JsonElement app in JsonDocument.Parse(json).RootElement.EnumerateArray())
            {
                DisplayModel model = new DisplayModel();
                model.packageName = app.GetProperty("packageName").GetString();
                model.textureId = app.GetProperty("textureId").GetString();
                JsonElement e;
                model.isNew = app.TryGetProperty("isNew", out e) && e.GetBoolean();
                string icon = app.TryGetProperty("icon", out e) ? e.GetString() : null;
                if (icon != null && File.Exists(icon))
                {
                    model.icon = new Texture2D(2, 2);
                    model.icon.LoadImage(File.ReadAllBytes(icon));
                    model.icon.name = Path.GetFileName(icon);
                }
                mModels.Add(model);
            }
        }

        // The next promoted app, cycling; null when there is none.
        public DisplayModel GetNextModel()
        {
            if (mModels.Count == 0) return null;
            DisplayModel model = mModels[mNext];
            mNext = (mNext + 1) % mModels.Count;
            return model;
        }

        public void ReportAd(string packageName, string action, string textureId, string category, string position, string slot)
        {
            WJUtils.UmengEvent(category, string.Join(",", action, packageName, textureId, position, slot));
        }
    }
}
