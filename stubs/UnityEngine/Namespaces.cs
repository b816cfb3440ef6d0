// Stand-in for Unity's UnityEngine.EventSystems (the pointer and drag handler interfaces that the
// start calls as the EventSystem would), UnityEngine.SceneManagement (scenes loaded by name at the
// end of the frame) and UnityEngine.Audio (imported by AudioManager, nothing used).
namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
    }
}

namespace UnityEngine.Audio
{
}
