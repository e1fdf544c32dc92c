/*
 * A city map pin that shows one patient group and sends an ambulance for it. Its group index is
 * its position among its siblings, read in Awake. The patientGroup property looks the group up by
 * that index on every access, passing false. FixedUpdate refreshes on each tick the game loop
 * allows. The pin hides when there is no group, and fills its fields only when it turns visible.
 * Sending checks ambulance slots, charges the price, then fetches the group again, passing true.
 */
using System;
using UnityEngine;
using DG.Tweening;

using UnityEngine.UI;
using TMPro;

public class MapPatientGroupItem : CityMapPin {
	//Fields
	[SerializeField]
	private GameObject DisplayObject; //Shows/Hides this item

	//Texts
	[SerializeField]
	private TextMeshProUGUI PriceText;
	[SerializeField]
	private TextMeshProUGUI CountText;
	[SerializeField]
	private TextMeshProUGUI CountDescText;
	[SerializeField]
	private TextMeshProUGUI ArrivesInText;

	//Icons
	[SerializeField]
	private Image GroupPortrait;

	//Texts
	[SerializeField]
	private TextMeshProUGUI GroupName;

	//CLASS SPECIFIC
	//Displayed group index (for multiple groups)
	private int groupIndex;

	//MonoBehaviour
	public void Awake(){
		// Sibling order decides which group this pin shows, so the third child of the parent shows
		// group index 2, and reordering pins changes the mapping.
		groupIndex = transform.GetSiblingIndex ();
		ToggleVisibility (false);
	}

	private void FixedUpdate(){
		if (!GameLoopController.ShouldRunUpdate ()) {
			return;
		}
		Refresh ();
	}

	//Refresh
	public void Refresh(){
		if (patientGroup==null) {
			ToggleVisibility(false);
			return;
		}
		// Portrait, name, price, count and arrival time are written only on the hidden-to-visible
		// change, so while the pin stays shown, later ticks redraw nothing.
		if (!this.IsVisible ()) {
			RefreshIllnesses (patientGroup);
			ToggleVisibility (true);

			RefreshPrice (patientGroup);
			RefreshCount (patientGroup);
			RefreshArrivalTime (patientGroup);
		}
	}

	//Refresh helpers
	private void RefreshPrice(CityPatientGroup group){
		if(PriceText!=null){
			string text = group.GetPrice() + " "  + UIUtil.GetInlineIcon (UIUtil.IconType.Coin);
			PriceText.text = text;
		}
	}
	//Refreshes group name and icon depending on illness
	private void RefreshIllnesses(CityPatientGroup group){
		if(group==null){
			return;
		}
		//Only first illness is needed to set visuals
		IllnessType illness = group.IllnessTypes [0];
		if (GroupPortrait != null) {
			GroupPortrait.sprite = ResourcesManager.Instance.GetIllnessPortrait(illness);
		}
		if (GroupName != null) {
			GroupName.text = IllnessManager.GetIllnessByType (illness).Name;
		}
	}
	//Refreshes group count display
	private void RefreshCount(CityPatientGroup group){
		if(group==null){
			return;
		}
		int count = group.GroupCount;
		if (CountText != null) {
			CountText.text = count.ToString ();
		}
		if (CountDescText != null) {
			String format = LocalizationManager.GetText ("UI_EVENTS_SEND_AMBULANCE_GROUP_TEXT");
			String fullText = string.Format (format, count);
			CountDescText.text = fullText;
		}
	}
	//Refreshes arrival time text
	private void RefreshArrivalTime(CityPatientGroup group){
		if (group != null && ArrivesInText != null) {
			string returnTime = StringUtil.GetTimeString (group.ReturnTime, true);
			ArrivesInText.text = returnTime;
		}
	}

	//Visibility
	//Shows/Hides this screen
	public void ToggleVisibility(bool flag){
		if (DisplayObject != null) {
			if (DisplayObject.activeSelf != flag) {
				DisplayObject.SetActive (flag);
			}
		}
	}

	///<summary>
	///Returns true if this pin is visible
	///</summary>
	public bool IsVisible(){
		return DisplayObject!=null && DisplayObject.activeSelf;
	}

	//BUTTON
	//Attempt to send an ambulance to desired location
	public void OnSendButtonClick() {
		// With no free ambulance slot the selection is cleared and the method returns before any
		// price is charged.
		if (!patientGenerator.AvailableSlots())
        {
            UIController.Instance.ShowInfoMessage(LocalizationManager.GetText("UI_CITY_SPECIAL_PATIENT_NO_AMBULANCES"));
            CityMapPin.SelectedItem = null;	
			return;
		}
		int price = patientGroup.GetPrice();
		// Pay reports whether the player could afford the price; if it fails, the method stops
		// before the group is fetched.
		bool payed = PlayerProfile.CurrentPlayer.Pay(price, Currency.Regular);
		if(!payed){
			return;
		}
		// A new group timer starts and the request goes to the special-patient generator only when
		// this lookup returns a group.
		CityPatientGroup group = CityPatientGroupManager.Instance.GetPatientGroup(groupIndex, true);
		if(group!=null){
			CityPatientGroupManager.Instance.InitNewPatientGroupTimer();
			patientGenerator.SendGroupRequest(group);
            String format = LocalizationManager.GetText("UI_EVENTS_AMBULANCE_SENT_FOR_GROUP");
            UIController.Instance.ShowInfoMessage(format);
		}
    }

#region Helpers for Selected Patient Details

	private CityPatientGroup patientGroup {
		get{
			return CityPatientGroupManager.Instance.GetPatientGroup(groupIndex, false);
		}
	}

	private SpecialPatientGenerator patientGenerator {
		get{
			return SpecialPatientGenerator.GetGenerator(PatientClass.Special);
		}
	}
#endregion
}
