// Stand-in for 2D Toolkit's tk2dTextMesh: holds its text; not the library's code.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text { get; set; } = "";
}
