// Stands in for UnityEngine.Application, AsyncOperation, RuntimePlatform and SystemLanguage.
namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
        Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
        Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified,
        ChineseTraditional, Unknown
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string level;
        internal int steps;

        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }

    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static SystemLanguage systemLanguage { get; internal set; }
        public static string loadedLevelName { get; internal set; }
        public static bool isPlaying { get { return true; } }

        // Takes effect at the start of the next frame.
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }

        // Progress rises 0.1 a frame to 0.9; the scene loads once allowSceneActivation is true.
        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            return Engine.loading = new AsyncOperation { level = levelName };
        }

        public static void Quit() { Engine.QuitRequested = true; }

        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
    }
}
