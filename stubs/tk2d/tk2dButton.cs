// Stand-in for 2D Toolkit's tk2dButton: a press sends its message to its target while enabled; not the library's code.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName = "";

    void OnMouseDown()
    {
        if (enabled && targetObject != null && !string.IsNullOrEmpty(messageName))
        {
            targetObject.SendMessage(messageName);
        }
    }
}
