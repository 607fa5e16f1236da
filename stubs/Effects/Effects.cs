// Stand-in for the renderer effects 2DxFX (_2dxFX_Jelly, _2dxFX_Shiny_Reflect) and FastMobileBloom: plain behaviours; not the libraries' code.
using UnityEngine;

public class _2dxFX_Jelly : MonoBehaviour
{
}

public class _2dxFX_Shiny_Reflect : MonoBehaviour
{
}

public class FastMobileBloom : MonoBehaviour
{
}
