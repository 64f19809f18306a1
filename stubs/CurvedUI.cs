// Stand-in for the CurvedUI package: the curved canvas settings and the vertex effect on its
// children. Nothing is bent; the flags are kept for the host part to read.
// Written from what the scripts in src/ call; not the package's code.
using UnityEngine;

namespace CurvedUI
{
    public class CurvedUISettings : MonoBehaviour
    {
        public bool Interactable { get; set; } = true;
        public bool BlocksRaycasts { get; set; } = true;
    }

    public class CurvedUIVertexEffect : MonoBehaviour
    {
        public bool isDirty { get; private set; }

        public void SetDirty()
        {
            isDirty = true;
        }
    }
}
