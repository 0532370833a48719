/*
 * A thin wrapper around the tk2dTextMesh on the same object, fetched lazily on first use. It
 * exposes the mesh's text and colour.
 */
using UnityEngine;

public class TextMeshObject : MonoBehaviour
{
    protected tk2dTextMesh baseObject;

    public tk2dTextMesh textMesh { get{ 
            if( null == baseObject ){
                baseObject = GetComponent<tk2dTextMesh>();
            }

            return baseObject; } }

    public string text {
        get{ return textMesh.text; }
        // Appending string.Empty turns a null value into an empty string, and Commit applies the
        // change to the mesh.
        set{ textMesh.text = value + string.Empty;
             textMesh.Commit(); }
    }

    public Color Color {
        get{ return textMesh.color; }
        set{ textMesh.color = value; }
    }
}
