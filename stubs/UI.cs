// Stand-in for Unity UI (UnityEngine.UI).
namespace UnityEngine.UI;

public class Button
{
    public bool interactable = true;
}

public class InputField
{
    public string text;
}
