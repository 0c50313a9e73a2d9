// Stand-in for the Unity engine's UI widgets, scene manager, event system and video player: each
// widget keeps its fields; a scene load is recorded by the host and clears the scene at the end of
// the frame.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    /// <summary>Keeps its value between its min and max, as the engine's slider does.</summary>
    public class Slider : Behaviour
    {
        [SerializeField] private float m_MinValue;
        [SerializeField] private float m_MaxValue = 1f;
        [SerializeField] private float m_Value;

        public float minValue { get => m_MinValue; set { m_MinValue = value; this.value = m_Value; } }
        public float maxValue { get => m_MaxValue; set { m_MaxValue = value; this.value = m_Value; } }
        public float value
        {
            get => m_Value;
            set => m_Value = value < m_MinValue ? m_MinValue : value > m_MaxValue ? m_MaxValue : value;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.LoadScene(sceneBuildIndex);
        public static void LoadSceneAsync(int sceneBuildIndex) => Engine.LoadScene(sceneBuildIndex);
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Only the namespace is used (imported by TutorialManager).</summary>
    public class EventSystem : Behaviour { }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour { }
}
