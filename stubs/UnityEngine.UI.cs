// Stand-in for Unity's UI and its events.
namespace UnityEngine.UI;

public class UnityEvent
{
    System.Action Calls;
    public void AddListener(System.Action call) => Calls += call;
    public void RemoveAllListeners() => Calls = null;
    public void Invoke() => Calls?.Invoke();
}

public class Image : MonoBehaviour
{
}

public class Text : MonoBehaviour
{
    public string text;
}

public class Button : MonoBehaviour
{
    public UnityEvent onClick = new();
}
