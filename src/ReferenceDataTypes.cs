//---------------------------------------------------------------------
// The rows of the reference sheet that ReferenceData.cs loads: each target's
// gallery type, id, description, and the Euler rotation that places it on the
// sky (about z around the telescope's turn, about x within its tilt).
//---------------------------------------------------------------------
using UnityEngine;

namespace ReferenceDataTypes
{
    public class SheetSheet1Row
    {
        public string id;
        public string type;
        public string description;
        public Vector3 rotation;

        public SheetSheet1Row(string id, string type, string description, Vector3 rotation)
        {
            this.id = id;
            this.type = type;
            this.description = description;
            this.rotation = rotation;
        }
    }

    public class SheetSheet1
    {
        SheetSheet1Row[] rows;

        public void Init()
        {
            rows = new SheetSheet1Row[]
            {
                new SheetSheet1Row("T-01", "Type 01", "A young star wrapped in warm dust.", new Vector3(0, 0, -90)),
                new SheetSheet1Row("T-02", "Type 02", "A dusty spiral galaxy seen face on.", new Vector3(0, 0, -45)),
                new SheetSheet1Row("T-03", "Type 03", "A glowing nebula where stars are born.", new Vector3(0, 0, 0)),
                new SheetSheet1Row("T-04", "Type 01", "A brown dwarf too cool to shine.", new Vector3(5, 0, 45)),
                new SheetSheet1Row("T-05", "Type 02", "Two galaxies pulling each other apart.", new Vector3(0, 0, 90)),
                new SheetSheet1Row("T-06", "Type 03", "A dark cloud lit from inside.", new Vector3(-5, 0, 135))
            };
        }

        public SheetSheet1Row this[int index] => rows[index];

        public int Length => rows.Length;
    }
}
