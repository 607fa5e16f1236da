// Stand-in for 2D Toolkit's tk2dCamera: holds its zoom factor; not the library's code.
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
    public float ZoomFactor { get; set; } = 1f;
}
