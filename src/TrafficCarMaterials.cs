/*
 * Gives a spawned traffic car a random colour, chosen once in Start. The carID string picks which
 * material slot on the first child's MeshRenderer gets a new _DiffuseColor. A few IDs also paint a
 * second renderer, found by child name, with the same colour so separate parts match. IDs without
 * a case fall to default and keep their authored colours. RandomColor bounds hue, saturation and
 * value so the tints stay fairly vivid and away from pure black and white.
 */
using UnityEngine;

public class TrafficCarMaterials : MonoBehaviour
{
    /// <summary>
    /// Must be set in the Inspector to one of the case strings below, written with three digits
    /// such as "007"; any other value leaves the colours as authored.
    /// </summary>
    public string carID;
    /// <summary>
    /// mats only ever holds the array last written back to a renderer, while tempMats is the
    /// working array being tinted.
    /// </summary>
    Material[] mats;
    Material[] tempMats;
    MeshRenderer meshRend;

    void Start()
    {
        // The painted renderer is expected on the first child, so the child order in the car's
        // hierarchy matters.
        meshRend = transform.GetChild(0).GetComponent<MeshRenderer>();
        // Reading materials gives this renderer its own material instances, so the tint below
        // changes only this car and not others that share the same materials.
        tempMats = meshRend.materials;


        // Each case writes one slot index, and that index must be below the renderer's material
        // count; case 012, for example, writes slot 5 and so needs at least six materials.
        switch (carID)
        {
            // Slot 3 here, so this body renderer needs at least four materials.
            case "001":
                tempMats[3].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "002":
                tempMats[0].SetColor("_DiffuseColor", RandomColor());
                // Writing the array back to materials keeps the renderer's slot list in step with
                // the tinted array; every single-slot case below repeats these three steps with
                // its own index.
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "003":
                tempMats[0].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "004":
                tempMats[1].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "005":
                tempMats[4].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;
            // One colour is stored and written to both slots 0 and 1 so the two parts match;
            // calling RandomColor twice would give two different shades.
            case "006":
                Color temp_006 = RandomColor();
                tempMats[0].SetColor("_DiffuseColor", temp_006);
                tempMats[1].SetColor("_DiffuseColor", temp_006);
                mats = tempMats;
                meshRend.materials = mats;
                break;
            case "007":
                tempMats[0].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "008":
                tempMats[0].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "009":
                tempMats[0].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            // The colour is kept so that slot 1 of the tail gate renderer under the parts child
            // gets the same tint as slot 4 of the body.
            case "010":
                Color temp_010 = RandomColor();
                tempMats[4].SetColor("_DiffuseColor", temp_010);
                mats = tempMats;
                meshRend.materials = mats;
                // tempMats is reused for the second renderer; the body array was already written
                // back above, so replacing it here loses nothing.
                tempMats = transform.FindChild("parts").FindChild("tail gate").GetComponent<MeshRenderer>().materials;
                tempMats[1].SetColor("_DiffuseColor", temp_010);
                mats = tempMats;
                // The child is looked up again by name to assign the tinted array, so both lookups
                // need the exact names "parts" and then "tail gate" under this transform.
                transform.FindChild("parts").FindChild("tail gate").GetComponent<MeshRenderer>().materials = mats;
                break;

            case "011":
                tempMats[1].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "012":
                tempMats[5].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            // Unlike 010, the tail gate here is a direct child of this transform, and its slot 0
            // takes the body colour.
            case "013":
                Color temp_13 = RandomColor();
                tempMats[0].SetColor("_DiffuseColor", temp_13);
                mats = tempMats;
                meshRend.materials = mats;
                tempMats = transform.FindChild("tail gate").GetComponent<MeshRenderer>().materials;
                tempMats[0].SetColor("_DiffuseColor", temp_13);
                mats = tempMats;
                transform.FindChild("tail gate").GetComponent<MeshRenderer>().materials = mats;
                break;
            case "014":
                tempMats[0].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "015":
                tempMats[0].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "016":
                tempMats[3].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "017":
                tempMats[0].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            // Slot 5, as in 012, so this body needs at least six materials.
            case "018":
                tempMats[5].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "019":
                tempMats[0].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "020":
                tempMats[0].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "021":
                tempMats[0].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "022":
                tempMats[0].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            // 023 is the only case that writes slot 2.
            case "023":
                tempMats[2].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "024":
                tempMats[4].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "025":
                tempMats[0].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "026":
                tempMats[1].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "027":
                tempMats[4].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "028":
                tempMats[5].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "029":
                tempMats[0].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "030":
                tempMats[0].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;
            case "031":
                tempMats[0].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;
            // Slot 4, as for 005, 010, 024, 027, 037 and 040, so these bodies need at least five
            // materials.
            case "032":
                tempMats[4].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "033":
                tempMats[0].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "034":
                tempMats[0].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "035":
                tempMats[0].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            // The single-slot cases using slot 1 are 004, 011, 026 and this one.
            case "036":
                tempMats[1].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "037":
                tempMats[4].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            // Slot 1 of the headlights child gets the body colour so that part matches slot 0 of
            // the body.
            case "038":
                Color temp_38 = RandomColor();
                tempMats[0].SetColor("_DiffuseColor", temp_38);
                mats = tempMats;
                meshRend.materials = mats;
                tempMats = transform.FindChild("headlights").GetComponent<MeshRenderer>().materials;
                tempMats[1].SetColor("_DiffuseColor", temp_38);
                mats = tempMats;
                transform.FindChild("headlights").GetComponent<MeshRenderer>().materials = mats;
                break;

            // Slot 3 is shared with 001 and 016.
            case "039":
                tempMats[3].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "040":
                tempMats[4].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;

            case "041":
                tempMats[0].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;
            case "042":
                tempMats[0].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;
            case "043":
                tempMats[0].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;
            // Last listed ID; a new car ID needs its own case here, or it falls to default and
            // keeps its authored colours.
            case "044":
                tempMats[0].SetColor("_DiffuseColor", RandomColor());
                mats = tempMats;
                meshRend.materials = mats;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Hue spans the full range, saturation 0.7 to 1 and value 0.2 to 0.8, so results are strongly
    /// coloured but never white or black; alpha stays at 1.
    /// </summary>
    Color RandomColor()
    {
        return Random.ColorHSV(0f, 1f, .7f, 1f, .2f, .8f);
    }

}
