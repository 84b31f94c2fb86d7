// Stand-in for 2D Toolkit's text mesh (tk2dTextMesh) and the 2dxFX shader effects (_2dxFX_IcedFX,
// _2dxFX_StoneFX): nothing is rendered; a committed text is printed as the player would read it.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text;

    public void Commit()
    {
        Debug.Log("text " + name + ": " + text);
    }
}

// the actors switch these effects on and off through enabled
public class _2dxFX_IcedFX : MonoBehaviour { }

public class _2dxFX_StoneFX : MonoBehaviour { }
