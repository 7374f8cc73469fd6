// Stand-in for Unity's small engine classes: Debug, Time, Application, SystemInfo, assets, camera, colliders, animator, GUI (outside engine that can't be had here).
using System;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16
    }

    public enum SystemLanguage
    {
        Arabic, Chinese, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Turkish, Unknown
    }

    public enum FontStyle
    {
        Normal, Bold, Italic, BoldAndItalic
    }

    public static class Debug
    {
        public static bool isDebugBuild
        {
            // Always false in this stub; Unity returns true in the editor and in development
            // builds.
            get { return false; }
        }

        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine("Exception: " + exception);
        }

        public static void LogException(Exception exception, Object context)
        {
            LogException(exception);
        }
    }

    public static class Time
    {
        internal static float s_TimeScale = 1f;

        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        internal static float unscaledTime { get; set; }
        internal static float unscaledDeltaTime { get; set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeSinceLevelLoad { get { return time; } }
        public static int frameCount { get; internal set; }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value; }
        }
    }

    public static class Application
    {
        public static SystemLanguage systemLanguage
        {
            // Fixed values here, like the identifier and platform below, rather than read from the
            // running system as Unity does.
            get { return SystemLanguage.English; }
        }

        public static string identifier
        {
            get { return "com.game.client"; }
        }

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        // No browser here: the address is written to the log.
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }
    }

    public static class SystemInfo
    {
        static string s_Id;

        public static string deviceUniqueIdentifier
        {
            get
            {
                // A random GUID is made on first use and kept in PlayerPrefs, so it only lasts as
                // long as that prefs file, while Unity derives the id from the device.
                if (s_Id == null)
                {
                    s_Id = PlayerPrefs.GetString("__deviceUniqueIdentifier", "");
                    if (s_Id.Length == 0)
                    {
                        s_Id = Guid.NewGuid().ToString("N");
                        PlayerPrefs.SetString("__deviceUniqueIdentifier", s_Id);
                    }
                }
                return s_Id;
            }
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            EngineCore.CallMethod(so, "Awake", null, false);
            EngineCore.CallMethod(so, "OnEnable", null, false);
            return so;
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Sprite : Object
    {
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size;
    }

    public class Camera : Behaviour
    {
        static Camera s_Main;

        public float orthographicSize = 1f;
        Matrix4x4 m_Projection = Matrix4x4.identity;

        public static Camera main
        {
            get
            {
                // Unity returns null when no camera is tagged MainCamera; this stub creates one on
                // first use and keeps it.
                if (s_Main == null)
                {
                    GameObject go = new GameObject("Main Camera");
                    go.tag = "MainCamera";
                    s_Main = go.AddComponent<Camera>();
                }
                return s_Main;
            }
        }

        public Matrix4x4 projectionMatrix
        {
            get { return m_Projection; }
            set { m_Projection = value; }
        }

        public void ResetProjectionMatrix()
        {
            m_Projection = Matrix4x4.identity;
        }
    }

    public class Animator : Behaviour
    {
        string m_State;
        string m_Trigger;

        public void SetTrigger(string name)
        {
            // Only records the name; no state machine is run, unlike Unity's Animator.
            m_Trigger = name;
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            m_State = stateName;
        }
    }

    public class GUI
    {
        /// <summary>
        /// Defaults to false here, while Unity's GUI.enabled starts as true.
        /// </summary>
        public static bool enabled { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public abstract class PropertyAttribute : Attribute
    {
    }

    public class HeaderAttribute : PropertyAttribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    public class SpaceAttribute : PropertyAttribute
    {
        public readonly float height;

        public SpaceAttribute(float height)
        {
            this.height = height;
        }
    }

    public class TooltipAttribute : PropertyAttribute
    {
        public readonly string tooltip;

        public TooltipAttribute(string tooltip)
        {
            this.tooltip = tooltip;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
