/*
 * Keeps one shared list of advisor alerts and rebuilds it from game state through UpdateStep. The
 * warehouse, research and VIP checks run on every step. The ambulance, staff, beauty, rename and
 * paint shop checks run once each time an accumulated timer passes sixty seconds. Each check looks
 * up its alert by type, adds it with a click action when its condition holds and none is listed,
 * and removes it when the condition fails. Removal refreshes the advisor UI outside testing, but
 * adding does not.
 */
using UnityEngine;

using System.Collections.Generic;

public class HospitalAlertManager
{

	/// <summary>
	/// Starts with an empty list and the main UI alert flag off; the constructor is public, so
	/// instances besides Instance can be created.
	/// </summary>
	public HospitalAlertManager()
	{
		Alerts = new List<HospitalAlert> ();
		ShouldShowMainUIAlert = false;
	}

	private static HospitalAlertManager instance;
	/// <summary>
	/// Created lazily on first read and then reused.
	/// </summary>
	public static HospitalAlertManager Instance {
		get {
			if (instance == null) {
				instance = new HospitalAlertManager ();
			}
			return instance;
		}
	}

	/// <summary>
	/// Seconds accumulated since the timed checks last ran; it is reset to zero rather than reduced
	/// by the interval, so any time past sixty seconds is dropped.
	/// </summary>
	private float timedAlertsTimer;
	private const float TimedAlertsInterval = 60.0f;

	public List<HospitalAlert> Alerts;

	public bool ShouldShowMainUIAlert;

	/// <summary>
	/// Null alerts are ignored and duplicates are not checked here, which is why every caller looks
	/// up the type first.
	/// </summary>
	public void AddAlert(HospitalAlert alert)
	{
		if (alert != null) {
			Alerts.Add (alert);
		}
	}

	/// <summary>
	/// Removing an alert that is not listed leaves the list unchanged but still refreshes the
	/// advisor panel.
	/// </summary>
	public void RemoveAlert(HospitalAlert alert)
	{
		Alerts.Remove (alert);

		if(!HossimSettings.IsTesting){
			UIController.Instance.AdvisorUIController.Refresh();
		}
	}

	public void ClearAlerts()
	{
		if (Alerts != null) {
			Alerts.Clear ();
		}
	}

	/// <summary>
	/// Linear scan that returns the first alert of the given type, or null when none matches or the
	/// list is empty.
	/// </summary>
	public HospitalAlert GetAlertOfType(HospitalAlertType type)
	{
		HospitalAlert result = null;
		for (int i = 0; i < Alerts.Count; i++) {
			if (Alerts [i].AlertType == type) {
				result = Alerts [i];
				break;
			}
		}

		return result;
	}

	/// <summary>
	/// In testing mode nothing runs, so the timer does not advance either.
	/// </summary>
	public void UpdateStep (float deltaTime)
	{
		if(HossimSettings.IsTesting){
			return;
		}

		CheckWarehouseOverflowAlert ();
		CheckResearchTutorialAlert ();
		CheckVipTutorialAlert ();

		timedAlertsTimer += deltaTime;

		// Example: with steps of 0.5 s, the timed checks run on the 121st step, when the timer
		// reaches 60.5, and counting restarts from zero.
		if (timedAlertsTimer > TimedAlertsInterval) {

			timedAlertsTimer = 0.0f;

			CheckAmbulanceAlert ();
			CheckStaffUnhappyAlert ();
			CheckLowHospitalBeautyAlert ();
			CheckRenameHospitalAlert ();
			CheckPaintShopAlert();
		}
	}

	public void CheckAmbulanceAlert()
	{
		HospitalAlert ambulanceAlert = GetAlertOfType(HospitalAlertType.AmbulanceAvailable);
		// The alert stays while the special generator can send a request, but it is only created
		// when at least one ambulance object is listed; the first one becomes the camera target.
		if(SpecialPatientGenerator.GetGenerator(PatientClass.Special).CanSendSpecialRequest())
		{
			if(ambulanceAlert == null && UIController.Instance.AmbulanceUIController.Ambulances.Length > 0)
			{
				GameObject ambulance = UIController.Instance.AmbulanceUIController.Ambulances[0];
				System.Action action = delegate {
					// This null check also catches a destroyed Unity object. The camera aims at a
					// point offset by (-4, 8, 0) from the ambulance, and the advisor panel is
					// hidden in either case.
					if (ambulance != null) {
						Vector3 targetPos = ambulance.transform.position;
						Vector3 offset = new Vector3(-4.0f, 8.0f, 0.0f);
						targetPos += offset;
						CameraManager.Instance.AnimateCameraOverTarget (targetPos, false);
					}
					UIController.Instance.AdvisorUIController.ToggleVisibility(false);
				};
				ambulanceAlert = new HospitalAlert(HospitalAlertType.AmbulanceAvailable, LocalizationManager.GetText("HOSPITAL_ALERTS_AMBULANCE_NAME"), LocalizationManager.GetText("HOSPITAL_ALERTS_AMBULANCE_DESC"), action);
				this.AddAlert(ambulanceAlert);
			}
		}
		else if( ambulanceAlert != null)
		{
			this.RemoveAlert(ambulanceAlert);
		}
	}

	public void CheckStaffUnhappyAlert()
	{
		HospitalAlert unhappyStaffAlert = GetAlertOfType(HospitalAlertType.StaffUnhappy);
		// The alert stays while any staff member is reported unhappy and is removed once the count
		// drops to zero.
		int unhappyCount = StaffManager.Instance.GetUnhappyStaffCount();
		if(unhappyCount > 0)
		{
			if(unhappyStaffAlert == null)
			{
				System.Action action = delegate {
					string txt = LocalizationManager.GetText("HOSPITAL_ALERTS_UNHAPPYSTAFF_DESC");
					string confirmation = LocalizationManager.GetText("CONFIRMATION_OK");
					GenericAdvisorDialog.Instance.ShowDialog(txt, confirmation, null, 6, null, true);
				};
				unhappyStaffAlert = new HospitalAlert(HospitalAlertType.StaffUnhappy, LocalizationManager.GetText("HOSPITAL_ALERTS_UNHAPPYSTAFF_NAME"), LocalizationManager.GetText("HOSPITAL_ALERTS_UNHAPPYSTAFF_DESC"), action);
				this.AddAlert(unhappyStaffAlert);
			}
		}
		else if(unhappyStaffAlert != null)
		{
			this.RemoveAlert(unhappyStaffAlert);
		}
	}

	public void CheckWarehouseOverflowAlert()
	{
		HospitalAlert warehouseFullAlert = GetAlertOfType(HospitalAlertType.WarehouseOverflow);
		// This check runs every step, so the alert follows the warehouse without the sixty second
		// delay; its action hides all other UI before opening the warehouse screen.
		if(Warehouse.PlayerWarehouse.ShouldShowOverflowDialog())
		{
			if(warehouseFullAlert == null)
			{
				System.Action action = delegate {
					UIController.Instance.HideAllUIElements();
					UISingleton<WarehouseUIController>.Instance.ToggleVisibility(true);
				};
				warehouseFullAlert = new HospitalAlert(HospitalAlertType.WarehouseOverflow, LocalizationManager.GetText("HOSPITAL_ALERTS_WAREHOUSEFULL_NAME"), LocalizationManager.GetText("HOSPITAL_ALERTS_WAREHOUSEFULL_DESC"), action);
				this.AddAlert(warehouseFullAlert);
			}
		}
		else if(warehouseFullAlert != null)
		{
			this.RemoveAlert(warehouseFullAlert);
		}
	}

	public void CheckLowHospitalBeautyAlert()
	{
		HospitalAlert lowBeautyAlert = GetAlertOfType(HospitalAlertType.LowHospitalBeauty);
		var expectedBeaty = AestheticsNeedManager.Instance.GetExpectedBaselineBeautyValue();
		// Only a value strictly below the expected baseline raises the alert; a value equal to the
		// baseline clears it.
		if(AestheticsNeedManager.Instance.HospitalBeautyValue < expectedBeaty)
		{
			if(lowBeautyAlert == null)
			{
				System.Action action = delegate {
					string txt = LocalizationManager.GetText("HOSPITAL_ALERTS_LOWBEAUTY_ADVISOR");
					string confirmation = LocalizationManager.GetText("CONFIRMATION_OK");
					GenericAdvisorDialog.Instance.ShowDialog(txt, confirmation, null, 6, null, true);
				};
				lowBeautyAlert = new HospitalAlert(HospitalAlertType.LowHospitalBeauty, LocalizationManager.GetText("HOSPITAL_ALERTS_LOWBEAUTY_NAME"), LocalizationManager.GetText("HOSPITAL_ALERTS_LOWBEAUTY_DESC"), action);
				this.AddAlert(lowBeautyAlert);
			}
		}
		else if(lowBeautyAlert != null)
		{
			this.RemoveAlert(lowBeautyAlert);
		}
	}

	public void CheckRenameHospitalAlert()
	{
		HospitalAlert renameHospitalAlert = GetAlertOfType(HospitalAlertType.RenameHospital);
		// Needs both a random hospital name and level 5 or above; once the name is no longer
		// random, a later timed check removes the alert.
		if(PlayerProfile.CurrentPlayer.IsNameRandom() == true && PlayerProfile.CurrentPlayer.Level >= 5)
		{
			if(renameHospitalAlert == null)
			{
				GameObject hospitalSignObject = UIController.Instance.MainUIController.HospitalSignNameText.gameObject;

				System.Action action = delegate {
					string txt = LocalizationManager.GetText("HOSPITAL_ALERTS_RENAMEHOSPITAL_ADVISOR");
					string confirmation = LocalizationManager.GetText("CONFIRMATION_OK");
					GenericAdvisorDialog.Instance.ShowDialog(txt, confirmation, null, 6, null, true);
					if (hospitalSignObject != null) {
						Vector3 targetPos = hospitalSignObject.transform.position;
						CameraManager.Instance.AnimateCameraOverTarget (targetPos, false);
						CameraManager.Instance.AnimateCameraZoom (HossimSettings.MinZoomLevel + 1.0f, 4.0f);
					}
					UIController.Instance.AdvisorUIController.ToggleVisibility(false);
				};
				renameHospitalAlert = new HospitalAlert(HospitalAlertType.RenameHospital, LocalizationManager.GetText("HOSPITAL_ALERTS_RENAMEHOSPITAL_NAME"), LocalizationManager.GetText("HOSPITAL_ALERTS_RENAMEHOSPITAL_DESC"), action);
				this.AddAlert(renameHospitalAlert);
			}
		}
		else if(renameHospitalAlert != null)
		{
			this.RemoveAlert(renameHospitalAlert);
		}
	}

	private void CheckPaintShopAlert()
	{
		HospitalAlert alert = GetAlertOfType(HospitalAlertType.VisitPaintShop);
		// The alert lasts from level 4 until the paint shop info dialog is recorded as shown, and
		// the action itself records that.
		if(PlayerProfile.CurrentPlayer.Level >= 4 &&
			! PlayerPrefsManager.GetIsInfoDialogShown(PlayerPrefsManager.PaintShopDialogShownKey))
		{
			if(alert == null)
			{
				System.Action action = delegate {
					string txt = LocalizationManager.GetText("HOSPITAL_ALERTS_PAINT_SHOP_ADVISOR");
					string confirmation = LocalizationManager.GetText("CONFIRMATION_OK");
					GenericAdvisorDialog.Instance.ShowDialog(txt, confirmation, null, 6, null, true);
					Vector3 targetPos = new Vector3(10, 0, -28);
					CameraManager.Instance.AnimateCameraOverTarget (targetPos, false);
					CameraManager.Instance.AnimateCameraZoom (HossimSettings.MinZoomLevel + 1.0f, 4.0f);
					UIController.Instance.AdvisorUIController.ToggleVisibility (false);
					PlayerPrefsManager.SetIsInfoDialogShown(PlayerPrefsManager.PaintShopDialogShownKey, true);
					// The delegate captures the variable, not its value at creation, so when it
					// runs it holds the alert assigned below and removes that one.
					RemoveAlert(alert);
				};
				alert = new HospitalAlert(HospitalAlertType.VisitPaintShop, 
					LocalizationManager.GetText("HOSPITAL_ALERTS_PAINT_SHOP_NAME"),
					LocalizationManager.GetText("HOSPITAL_ALERTS_PAINT_SHOP_DESC"), action);
				this.AddAlert(alert);
			}
		}
		else if(alert != null)
		{
			this.RemoveAlert(alert);
		}
	}

	/// <summary>
	/// No condition ever clears this alert; it is only removed when the player activates it.
	/// Further deaths add nothing while it is listed.
	/// </summary>
	public void AddPatientDiedAlert()
	{
		HospitalAlert patientDiedAlert = GetAlertOfType(HospitalAlertType.PatientDied);
		if(patientDiedAlert != null)
		{
			return;
		}

		System.Action action = delegate {
			string txt = LocalizationManager.GetText("HOSPITAL_ALERTS_PATIENTDIED_ADVISOR");
			string confirmation = LocalizationManager.GetText("CONFIRMATION_OK");
			GenericAdvisorDialog.Instance.ShowDialog(txt, confirmation, null, 0, null, true);
			RemoveAlert(patientDiedAlert);
		};
		patientDiedAlert = new HospitalAlert(HospitalAlertType.PatientDied, LocalizationManager.GetText("HOSPITAL_ALERTS_PATIENTDIED_NAME"), LocalizationManager.GetText("HOSPITAL_ALERTS_PATIENTDIED_DESC"), action);
		this.AddAlert(patientDiedAlert);
		
	}

	/// <summary>
	/// Below level 12 the method returns before touching the list, so an existing research alert is
	/// neither added nor removed.
	/// </summary>
	public void CheckResearchTutorialAlert()
	{
		//wait with advisor msg for research unlock until
		//player has level 12 because it might take some time
		//to build all the lab rooms
		if(PlayerProfile.CurrentPlayer.Level < 12){
			return;
		}

		bool isTutorialStepDone = TutorialManager.Instance.IsResearchTutorialCompleted();

		HospitalAlert labAlert = GetAlertOfType(HospitalAlertType.ResearchUnlocked);
		if(isTutorialStepDone == true)
		{
			if(labAlert != null)
			{
				this.RemoveAlert(labAlert);
			}
		}
		else
		{
			if(labAlert != null){
				return;
			}

			System.Action action = delegate {
				TutorialActionManager.CheckResearchTutorialStart();
			};

			labAlert = new HospitalAlert(HospitalAlertType.ResearchUnlocked, LocalizationManager.GetText("HOSPITAL_ALERTS_RESEARCH_UNLOCKED_NAME"), LocalizationManager.GetText("HOSPITAL_ALERTS_RESEARCH_UNLOCKED_DESC"), action);
			this.AddAlert(labAlert);
		}
	}

	public void CheckVipTutorialAlert(){
		// Follows the same pattern as the research check, gated by the helicopter unlock level.
		if(PlayerProfile.CurrentPlayer.Level < HossimSettings.HelicopterUnlockLevel){
			return;
		}

		bool isTutorialStepDone = TutorialManager.Instance.IsVipTutorialCompleted();
		HospitalAlert vipAlert = GetAlertOfType(HospitalAlertType.VIPUnlocked);

		if(isTutorialStepDone == true)
		{
			if(vipAlert != null)
			{
				this.RemoveAlert(vipAlert);
			}
		}
		else
		{
			if(vipAlert != null){
				return;
			}
			
			System.Action action = delegate {
				TutorialActionManager.CheckVIPTutorialStart();
			};
			
			vipAlert = new HospitalAlert(HospitalAlertType.VIPUnlocked, LocalizationManager.GetText("HOSPITAL_ALERTS_HELICOPTER_UNLOCKED_NAME"), LocalizationManager.GetText("HOSPITAL_ALERTS_HELICOPTER_UNLOCKED_DESC"), action);
			this.AddAlert(vipAlert);
			
		}
	}

}
