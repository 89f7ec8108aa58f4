// Stands in for Unity's engine (not Unity itself): the UI components and the scene manager the project names.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        static Material defaultMaterial;
        Material mat;
        // The material the host set, else one default material shared by all graphics (as Unity's canvas default).
        public virtual Material material
        {
            get => mat ? mat : defaultMaterial ? defaultMaterial : defaultMaterial = new Material(Shader.Find("UI/Default"));
            set => mat = value;
        }
    }

    public class RawImage : Graphic
    {
        public Texture texture { get; set; }
    }

    public class Image : Graphic { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}
