// Stands in for UnityEngine.Application, AsyncOperation, RuntimePlatform and SystemLanguage.
namespace UnityEngine
{
    public enum RuntimePlatform { WindowsEditor, IPhonePlayer, Android }

    public enum SystemLanguage { English, Chinese }

    public class AsyncOperation : YieldInstruction
    {
        internal string level;
        internal int steps;

        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }

    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static SystemLanguage systemLanguage { get; internal set; }
        public static string loadedLevelName { get; internal set; }

        // Takes effect at the start of the next frame.
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }

        // Progress rises 0.1 a frame to 0.9; the scene loads once allowSceneActivation is true.
        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            return Engine.loading = new AsyncOperation { level = levelName };
        }

        public static void Quit() { Engine.QuitRequested = true; }
    }
}
