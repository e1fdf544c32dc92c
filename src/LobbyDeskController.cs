/*
 * Orients a lobby desk prop's helper points to match its grid rotation. On a model rotation change
 * it toggles the model and then turns and mirrors the parent of the patient helpers. Staff helpers
 * are chosen by the rotation value rather than by the index passed in.
 */
using UnityEngine;

public class LobbyDeskController : PropController
{
    public override void SetModelRotation()
    {
        ToggleModelBasedOnRotation();
        SetHelperRotation();
    }

    public override void RotateRoomPropModel(ItemRotation rotation)
    {
        // Rotation only applies when the grid item is a Prop; otherwise nothing changes.
        if (!(this.GridItem is Prop prop))
        {
            return;
        }

        prop.SetRotation(rotation);
    }

    private void SetHelperRotation()
    {
        ItemRotation rot = this.GridItem.CurrentItemRotation;
        // LEFT keeps 0°, DOWN gives -90°, UP gives 90° and RIGHT gives 180°.
        float rotation = 0;
        if (rot == ItemRotation.DOWN) { rotation = -90f; }
        else if (rot == ItemRotation.UP) { rotation = 90f; }
        else if (rot == ItemRotation.RIGHT) { rotation = 180f; }

        Vector3 typicalRotation = new Vector3(0, rotation, 0);
        // All patient helpers are moved through the parent of the first one, so PatientHelpers
        // must hold at least one entry.
        PatientHelpers[0].transform.parent.transform.rotation = Quaternion.Euler(typicalRotation);
        // For LEFT and RIGHT the parent's Z scale is -1, which mirrors the helper layout along Z.
        int localScaleZ = (rot == ItemRotation.LEFT || rot == ItemRotation.RIGHT) ? -1 : 1;
        PatientHelpers[0].transform.parent.transform.localScale = new Vector3(1, 1, localScaleZ);
    }

    public override GameObject GetStaffHelper(int index)
    {
        // The index argument is not used. The rotation's integer value picks the helper, so
        // StaffHelpers needs one entry per rotation value, and values out of range log an error
        // and return null.
        int rot = (int)this.GridItem.CurrentItemRotation;
        if (rot < 0 || rot >= StaffHelpers.Count)
        {
            Debug.LogError("Lobby desk does not have staff helper #" + rot);
            return null;
        }

        return StaffHelpers[rot];
    }
}
