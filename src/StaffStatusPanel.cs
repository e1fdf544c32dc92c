/*
 * Shows a staff member's happiness and energy as two fill bars with whole-percent labels; for a
 * handyman the energy bar shows supplies against maximum supplies. Null staff leaves both bars
 * unchanged.
 */
using UnityEngine;


public class StaffStatusPanel : MonoBehaviour
{
    #region Inspector Fields

    public LoaderBar StaffHappinessBar;
    public LoaderBar StaffEnergyBar;
    #endregion

    #region Methods
    public void Refresh(Staff staff)
    {
        if(staff == null)
            return;

        this.RefreshHappiness(staff);
        this.RefreshEnergy(staff);
    }

    private void RefreshHappiness(Staff staff)
    {
        string displayString = string.Empty;
        if(this.StaffHappinessBar != null){
            var maxHappiness = (int)staff.MaxHappiness;
            // Max happiness is truncated to int before dividing; for example, 30 of 60.9 gives 30
            // / 60 = 0.5, shown as 50%.
            var barFill = (float)staff.Happiness / (float)maxHappiness;
            this.StaffHappinessBar.ChangeBarFill(barFill);

            displayString = barFill.ToString("P0");

            this.StaffHappinessBar.ChangeText(displayString);
        }
    }

    private void RefreshEnergy(Staff staff)
    {
        string displayString = string.Empty;

        if(this.StaffEnergyBar != null){
            float currentEnergy = staff.CurrentEnergy;
            float totalStamina = staff.GetTotalStamina();
            Handyman asHandyman = staff as Handyman;
            if (asHandyman != null)
            {
                currentEnergy = asHandyman.Supplies;
                totalStamina = asHandyman.GetMaxSupplies();
            }
                
            float energyFill = (float)(currentEnergy / totalStamina);
            // P0 rounds to a whole percent; for example, 0.456 shows as 46%.
            displayString = energyFill.ToString("P0");

            this.StaffEnergyBar.ChangeBarFill(energyFill);
            this.StaffEnergyBar.ChangeText(displayString);
        }
    }

    #endregion
}
