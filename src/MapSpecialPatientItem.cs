using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// A city map pin of a special patient (ambulance) or a VIP (helicopter) waiting in the city: it shows
/// the waiting patient of its sibling index in its generator and sends a free vehicle for him.
/// </summary>
public class MapSpecialPatientItem : CityMapPin {
	//Fields
	[SerializeField]
	private GameObject DisplayObject; //Shows/Hides this item

	//Which vehicle fetches the patients of this pin
	public PatientClass GeneratorType;

	//Texts
	[SerializeField]
	private TextMeshProUGUI WantedText;
	[SerializeField]
	private TextMeshProUGUI LeavesInText;
	[SerializeField]
	private TextMeshProUGUI SendButtonText;

	//Icons
	[SerializeField]
	private Image PatientPortrait;

	//CLASS SPECIFIC
	//Displayed patient index (in the generator's waiting patients)
	private int patientIndex;

	//MonoBehaviour
	public void Awake(){
		patientIndex = transform.GetSiblingIndex ();
		DisplayObject.SetActive (false);
	}

	private void FixedUpdate(){
		if (!GameLoopController.ShouldRunUpdate ()) {
			return;
		}
		Refresh ();
	}

	//Refresh
	//Shows the pin while its patient waits, with the time until he stops waiting
	public void Refresh(){
		PatientContainer patient = patientGenerator.GetSpecialPatient (patientIndex);
		if (DisplayObject.activeSelf != (patient != null)) {
			DisplayObject.SetActive (patient != null);
			if (patient != null) {
				RefreshPatient (patient);
			}
		}
		if (patient != null && LeavesInText != null) {
			double seconds = TimeManager.GetSecondsUntil (TimeManager.UnixTimeStampToDateTime (patient.HospitalLeaveTime));
			LeavesInText.text = StringUtil.GetTimeString ((float)seconds, true);
		}
	}

	//Refresh helpers
	private void RefreshPatient(PatientContainer patient){
		if (PatientPortrait != null) {
			PatientPortrait.sprite = patient.GetPortrait ();
		}
		if (WantedText != null) {
			WantedText.text = LocalizationManager.GetText ("UI_CITY_SPECIAL_PATIENT_TIMER_TITLE_TEXT");
		}
		if (SendButtonText != null) {
			SendButtonText.text = LocalizationManager.GetText ("UI_CITY_SPECIAL_PATIENT_SEND_BUTTON_TEXT");
		}
	}

	//BUTTON
	//Attempt to send an ambulance (helicopter) for the patient
	public void OnSendButtonClick() {
		bool vip = GeneratorType == PatientClass.Vip;
		if (!patientGenerator.AvailableSlots()) {
			UIController.Instance.ShowInfoMessage(LocalizationManager.GetText(vip ? "UI_CITY_VIP_PATIENT_NO_HELICOPTERS" : "UI_CITY_SPECIAL_PATIENT_NO_AMBULANCES"));
			CityMapPin.SelectedItem = null;
			return;
		}
		patientGenerator.SendSpecialRequest(patientIndex);
		UIController.Instance.ShowInfoMessage(LocalizationManager.GetText(vip ? "UI_CITY_VIP_PATIENT_HELICOPTER_SENT" : "UI_CITY_SPECIAL_PATIENT_AMBULANCE_SENT"));
	}

	private SpecialPatientGenerator patientGenerator {
		get{
			return SpecialPatientGenerator.GetGenerator(GeneratorType);
		}
	}
}
