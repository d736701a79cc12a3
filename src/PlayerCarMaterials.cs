/*
 * Recolours the player car's body in Awake by putting the material Mats/<clr> from a Resources
 * folder into the paint slot of the renderer on child 3. Which slot holds the paint depends on the
 * model, so carID selects the index, and a few models also repaint a second mesh. clr is static
 * and must be set before the car is instantiated, because Awake reads it once. Renderer.materials
 * hands back a copy of the array, so each case edits that copy and assigns it back; editing alone
 * would not change the renderer.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerCarMaterials : MonoBehaviour
{
	/// <summary>
	/// A three-digit string set per prefab; an unmatched ID falls to the default case and paints
	/// slot 0.
	/// </summary>
	public string carID;
	/// <summary>
	/// tempMats holds the edited copy and mats the array that is written back; both are used only
	/// inside Awake.
	/// </summary>
	private Material[] mats, tempMats;
	private MeshRenderer meshRend;
	/// <summary>
	/// Number of the paint material; for example, clr = 7 loads Mats/7.
	/// </summary>
	public static int clr;
	private static Dictionary<string, int> gb;

    void Awake()
    {
        // meshRend is the same renderer that each case reads from, so the array that is read and
        // the one written back belong to one mesh.
        meshRend = transform.GetChild(3).GetComponent<MeshRenderer>();

        switch (carID)
        {
            // Model 001 keeps its paint in slot 3, so its body mesh needs at least four materials.
            case "001":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                // Resources.Load returns null when no material exists at that path, and that null
                // is then what goes into the slot.
                tempMats[3] = Resources.Load<Material>("Mats/" + clr);
                // mats only aliases tempMats; both refer to the same array.
                mats = tempMats;
                // Assigning the array back is what changes the renderer; the setter takes the
                // whole array.
                meshRend.materials = mats;
                break;

            // Slot 0 carries the paint here and for 003, 007 to 009, 013 to 015, 017, 019 to 022,
            // 025, 029 to 031, 033 to 035, 038 and 041 to 044.
            case "002":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "003":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            // Slot 1 here, so the mesh needs at least two materials.
            case "004":
                tempMats = transform.GetChild(3).GetComponent<MeshRenderer>().materials;
                tempMats[1] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            // Slot 4, so at least five materials are needed or the index throws.
            case "005":
                tempMats = transform.GetChild(3).GetComponent<MeshRenderer>().materials;
                tempMats[4] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            // This model uses two paint slots, 0 and 1, both filled from the same resource path.
            case "006":
                tempMats = transform.GetChild(3).GetComponent<MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                // Both slots get the same material asset, so the paint looks the same across the
                // two.
                tempMats[1] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "007":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "008":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "009":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            // Besides slot 4 on the body, the tail gate found at parts/tail gate gets the paint in
            // its slot 1; its array is read, edited and written back the same way.
            case "010":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[4] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                // tempMats and mats are reused for the second renderer after the body has already
                // been assigned.
                tempMats = transform.FindChild("parts").FindChild("tail gate").GetComponent <MeshRenderer>().materials;
                tempMats[1] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                // FindChild runs again for the write, so it must resolve to the same tail gate it
                // read from.
                transform.FindChild("parts").FindChild("tail gate").GetComponent <MeshRenderer>().materials = mats;
                break;

            // Slot 1 as for 004, with the same read, edit and assign steps.
            case "011":
                tempMats = transform.GetChild(3).GetComponent<MeshRenderer>().materials;
                tempMats[1] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            // Slot 5, which requires a body mesh with at least six materials.
            case "012":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[5] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            // Here the tail gate is a direct child of the car, not under parts, and takes the
            // paint in slot 0 like the body.
            case "013":
                tempMats = transform.GetChild(3).GetComponent<MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                // FindChild with a plain name looks only at direct children, so this name must
                // match a child of the car root.
                tempMats = transform.FindChild("tail gate").GetComponent <MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                transform.FindChild("tail gate").GetComponent <MeshRenderer>().materials = mats;
                break;

            case "014":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "015":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            // Slot 3, the same slot as model 001.
            case "016":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[3] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;
            case "017":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;
            // Slot 5, as for 012; a mesh with fewer than six materials throws
            // IndexOutOfRangeException here.
            case "018":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[5] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;
            case "019":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;
            case "020":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;
            case "021":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;
            case "022":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;
            // Slot 2, the only model shown using that index.
            case "023":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[2] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            // Slot 4, matching 005.
            case "024":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[4] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "025":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            // Slot 1, as for models 004, 011 and 036.
            case "026":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[1] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "027":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[4] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            // Slot 5, like 012 and 018.
            case "028":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[5] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "029":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "030":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;
            case "031":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;
            case "032":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[4] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;
            case "033":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;
            case "034":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;

                meshRend.materials = mats;
                break;
            case "035":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;
            // Slot 1, as for 004, 011 and 026.
            case "036":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[1] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            // Slot 4, like 040 below.
            case "037":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[4] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            // Body slot 0 and the headlights child's slot 1 both take the paint, so the headlight
            // mesh needs at least two materials.
            case "038":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                // Reading materials on the headlights renderer gives a separate copy, so the body
                // assignment above is unaffected.
                tempMats = transform.FindChild("headlights").GetComponent <MeshRenderer>().materials;
                tempMats[1] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                transform.FindChild("headlights").GetComponent <MeshRenderer>().materials = mats;
                break;

            // Slot 3, shared with 001 and 016.
            case "039":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[3] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            // Slot 4, as for 005, 010, 024, 027, 032 and 037.
            case "040":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[4] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "041":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "042":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "043":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "044":
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;

            // Any carID not listed, including a null one, paints slot 0, the same as most named
            // models.
            default:
                tempMats = transform.GetChild(3).GetComponent <MeshRenderer>().materials;
                tempMats[0] = Resources.Load<Material>("Mats/" + clr);
                mats = tempMats;
                meshRend.materials = mats;
                break;
        }
    }
}
