// Stand-in for 2D Toolkit's sprites: SetSprite records the sprite's name; not the library's code.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
    internal string spriteName = "";

    public void SetSprite(string spriteName)
    {
        this.spriteName = spriteName;
    }
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
}
