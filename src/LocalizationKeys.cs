/*
 * Supplies the keys the game passes to its localization layer: string constants plus a few static
 * key lists. A caller passes a constant's value on, so the value, not the member name, must match
 * the translation data, and each const is compiled into the code reading it. The lists are built
 * by the type initializer on first static-field access, are shared and mutable, and their order
 * maps an index to a key. In TutorialKeys, tutorials 0 to 8 map to step lists whose index i holds
 * the key ending _i, so tutorial 6 ends at TUTORIAL_6_29 and looking up 9 throws
 * KeyNotFoundException.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

[SuppressMessage("ReSharper", "InconsistentNaming")]
// ReSharper disable once CheckNamespace
public class LocalizationKeys {
	// Keys used in "menu/language" buttons for each language
	public const string LanguageNameEnglish = "LANGUAGE_NAME_ENGLISH";
	/// <summary>
	/// Each language has exactly one key for its display name, formed as LANGUAGE_NAME_ plus the
	/// language in capitals. Adding a language means adding a constant here and a matching
	/// translated entry under the same exact value. Renaming the field alone changes nothing the
	/// translation data sees, because the data only ever sees the string value.
	/// </summary>
	public const string LanguageNameFrench = "LANGUAGE_NAME_FRENCH";
	public const string LanguageNameGerman = "LANGUAGE_NAME_GERMAN";
	public const string LanguageNameItalian = "LANGUAGE_NAME_ITALIAN";
	public const string LanguageNameSpanish = "LANGUAGE_NAME_SPANISH";
	public const string LanguageNameChineseSimplified = "LANGUAGE_NAME_CHINESE_SIMPLIFIED";
	public const string LanguageNameBrazilianPortugese = "LANGUAGE_NAME_BRAZILIAN_PORTUGESE";
	public const string LanguageNameJapanese = "LANGUAGE_NAME_JAPANESE";
	public const string LanguageNameKorean = "LANGUAGE_NAME_KOREAN";
	public const string LanguageNameIndonesian = "LANGUAGE_NAME_INDONESIAN";
	public const string LanguageNameRussian = "LANGUAGE_NAME_RUSSIAN";

	// Used by the confirmation window
	public const string ConfirmationOk = "CONFIRMATION_OK";
	/// <summary>
	/// These are three separate button labels rather than one shared word. A dialog showing OK
	/// reads a different entry from one showing Confirm, so translators can word them differently.
	/// All three values follow the CONFIRMATION_ plus label pattern.
	/// </summary>
	public const string ConfirmationCancel = "CONFIRMATION_CANCEL";
	public const string ConfirmationConfirm = "CONFIRMATION_CONFIRM";

	// Used by the rate us prompt
	public const string RateusButtonYesText = "RATEUS_BUTTON_YES_TEXT";
	/// <summary>
	/// GenericGreatText sits in this group, but its value starts with GENERIC_ rather than RATEUS_.
	/// A search of the translation data by the RATEUS_ prefix therefore finds only three of these
	/// four keys. The rest of the rate-us texts are in a second RATEUS_ group further down.
	/// </summary>
	public const string RateusButtonNoText = "RATEUS_BUTTON_NO_TEXT";
	public const string GenericGreatText = "GENERIC_GREAT_TEXT";
	public const string RateusButtonCloseText = "RATEUS_BUTTON_CLOSE_TEXT";

	// Used by common UI frames - DEPRECATED, DO NOT USE THIS AS IT SUCKS
	public const string GenericOwnedText = "GENERIC_OWNED_TEXT";
	/// <summary>
	/// These constants carry no Obsolete attribute, so the compiler gives no warning when they are
	/// referenced. The note above is the only marker on them. Their values all follow GENERIC_ plus
	/// a word plus _TEXT.
	/// </summary>
	public const string GenericNewText = "GENERIC_NEW_TEXT";
	public const string GenericRewardsText = "GENERIC_REWARDS_TEXT";
	public const string GenericEmptyText = "GENERIC_EMPTY_TEXT";

	// Used by levelup window rewards
	public const string RewardCoinsName = "REWARD_COINS_NAME";
	/// <summary>
	/// There is one display-name key per reward kind: coins, diamonds, XP and reputation. Each
	/// value has the shape REWARD_ plus the kind plus _NAME. XP and REP appear in their abbreviated
	/// forms in both the names and the values.
	/// </summary>
	public const string RewardDiamondsName = "REWARD_DIAMONDS_NAME";
	public const string RewardXpName = "REWARD_XP_NAME";
	public const string RewardRepName = "REWARD_REP_NAME";

	// Used by expansion and levelup window
	public const string LevelText = "LEVEL_TEXT";

	// Used on levelup window
	public const string GenericYourlevelText = "GENERIC_YOURLEVEL_TEXT";
	/// <summary>
	/// In these two values the words YOURLEVEL and NEXTLEVEL are run together with no underscore
	/// inside them. The lookup needs that exact form. LevelText just above is a separate entry with
	/// its own LEVEL_TEXT value.
	/// </summary>
	public const string GenericNextlevelText = "GENERIC_NEXTLEVEL_TEXT";

	// Used by modularized info window inside equipment dialog
	public const string GenericInfoMissingResources = "GENERIC_INFO_MISSING_RESOURCES";
	/// <summary>
	/// All eight values share the GENERIC_INFO_ stem. Three of them, INSTANT_ACTION_FREE, _COST and
	/// _INFO, are variants on the same instant-action stem, each a separate entry. BONUS,
	/// REQUIREMENTS, PLAYER and LOCKED end in _TEXT, while MISSING_RESOURCES has no suffix. That
	/// suffix difference has to be kept exactly when the keys are looked up.
	/// </summary>
	public const string GenericInfoInstantActionFree = "GENERIC_INFO_INSTANT_ACTION_FREE";
	public const string GenericInfoInstantActionCost = "GENERIC_INFO_INSTANT_ACTION_COST";
	public const string GenericInfoInstantActionInfo = "GENERIC_INFO_INSTANT_ACTION_INFO";
	public const string GenericInfoBonusText = "GENERIC_INFO_BONUS_TEXT";
	public const string GenericInfoRequirementsText = "GENERIC_INFO_REQUIREMENTS_TEXT";
	public const string GenericInfoPlayerText = "GENERIC_INFO_PLAYER_TEXT";
	public const string GenericInfoLockedText = "GENERIC_INFO_LOCKED_TEXT";

	// Time keys, used for timestamps mostly
	public const string TimeSeconds = "TIME_SECONDS";
	/// <summary>
	/// There are four unit keys, seconds through days, each named TIME_ plus the plural unit in
	/// capitals. Each unit has only one key, so singular and plural share an entry. Any wording
	/// that depends on the count has to live inside the translated text itself.
	/// </summary>
	public const string TimeMinutes = "TIME_MINUTES";
	public const string TimeHours = "TIME_HOURS";
	public const string TimeDays = "TIME_DAYS";

	// Used a lot in the game to render "Dr. somedoctor" or "Nurse x"
	public const string StaffTitlesDr = "STAFF_TITLES_DR";
	/// <summary>
	/// This group has two title keys. The doctor one uses the abbreviation DR in its value, so the
	/// translation data must be searched for STAFF_TITLES_DR rather than a spelled-out word. The
	/// nurse key spells NURSE in full.
	/// </summary>
	public const string StaffTitlesNurse = "STAFF_TITLES_NURSE";

	// Used for hiring list and others where Menukey_Type is used
	public const string PersonTypeDoctorSingular = "PERSON_TYPE_DOCTOR_SINGULAR";
	/// <summary>
	/// Each of the four person types has a _SINGULAR and a _PLURAL key under PERSON_TYPE_. That
	/// makes eight entries, kept as symmetrical pairs. A new person type should add both halves
	/// with the same suffixes, so that any code choosing between the two forms finds a key either
	/// way.
	/// </summary>
	public const string PersonTypeDoctorPlural = "PERSON_TYPE_DOCTOR_PLURAL";
	public const string PersonTypeNurseSingular = "PERSON_TYPE_NURSE_SINGULAR";
	public const string PersonTypeNursePlural = "PERSON_TYPE_NURSE_PLURAL";
	public const string PersonTypeHandymanSingular = "PERSON_TYPE_HANDYMAN_SINGULAR";
	public const string PersonTypeHandymanPlural = "PERSON_TYPE_HANDYMAN_PLURAL";
	public const string PersonTypePatientSingular = "PERSON_TYPE_PATIENT_SINGULAR";
	public const string PersonTypePatientPlural = "PERSON_TYPE_PATIENT_PLURAL";

	// Used for assigning man/woman status
	public const string PersonGenderMale = "PERSON_GENDER_MALE";
	/// <summary>
	/// There are two gender keys, PERSON_GENDER_MALE and PERSON_GENDER_FEMALE. They are plain
	/// labels with no placeholders noted.
	/// </summary>
	public const string PersonGenderFemale = "PERSON_GENDER_FEMALE";

	// Used for main ui buttons
	public const string MainUiButtonAlerts = "MAIN_UI_BUTTON_ALERTS"; // Advisor
	/// <summary>
	/// All eight main-button values start with MAIN_UI_BUTTON_. Alerts and PatientAlerts are
	/// distinct entries even though both of their notes name an advisor. Each button label can
	/// therefore be translated independently.
	/// </summary>
	public const string MainUiButtonPatientAlerts = "MAIN_UI_BUTTON_PATIENT_ALERTS"; // Patients advisor
	public const string MainUiButtonSettings = "MAIN_UI_BUTTON_SETTINGS"; // Settings
	public const string MainUiButtonMap = "MAIN_UI_BUTTON_MAP"; // World map
	public const string MainUiButtonStaff = "MAIN_UI_BUTTON_STAFF"; // Staff
	public const string MainUiButtonQuests = "MAIN_UI_BUTTON_QUESTS"; // Quests
	public const string MainUiButtonShop = "MAIN_UI_BUTTON_SHOP"; // Shop
	public const string MainUiButtonGifts = "MAIN_UI_BUTTON_GIFTS"; // Gift boxes

	// Used for Advisor UI
	public const string AdvisorUiHeadlineText = "ADVISOR_UI_HEADLINE_TEXT"; // Advisor
	/// <summary>
	/// UiPatienthealthText and UiPatienthappinessText sit in the advisor group, but their values
	/// start with UI_ rather than ADVISOR_UI_. Because a const is shared by everything that reads
	/// it, changing either value affects every screen that uses these two keys, not only the
	/// advisor panel.
	/// </summary>
	public const string UiPatienthealthText = "UI_PATIENTHEALTH_TEXT"; // Patient Health
	public const string UiPatienthappinessText = "UI_PATIENTHAPPINESS_TEXT"; // Patient Happiness
	public const string AdvisorUiAttentionRequiredText = "ADVISOR_UI_ATTENTION_REQUIRED_TEXT"; // Attention Required
	public const string AdvisorUiNoAlertsText = "ADVISOR_UI_NO_ALERTS_TEXT"; // No Alerts Left

	// Used for Patients UI with the exact same status NAMES as staff
	// The values themselves have "tags" that can be substituted in Localization scripts with patient data, for example:
	// "%title%,\nI'm not sure this %reason% is that urgent." can be rendered:
	// "Sir,\nI'm not sure this health check is that urgent." or:
	// "Ma'am,\nI'm not sure this pharmacy visit is that urgent."
	// This is a very simple tag substitution method that covers a lot of scenarios without needing extremely complicated conditionals in the UI layers
	public const string PatientRoomBlockerReasonText = "PATIENT_ROOM_BLOCKER_REASON_TEXT"; // %reason% = [reason for status]
	/// <summary>
	/// The tag names inside the translated text, such as %doctorandroom% or %waittime%, have to be
	/// spelled identically in every language. Substitution replaces the literal tag, so a tag a
	/// translator alters is left in place unreplaced. Each status is a separate
	/// PATIENT_STATUS_..._TEXT entry, and the English note beside it shows which tags that text
	/// carries.
	/// </summary>
	public const string PatientStatusQueuedText = "PATIENT_STATUS_QUEUED_TEXT"; // In a queue %number ahead to see %doctorandroom%
	public const string PatientStatusWaitingText = "PATIENT_STATUS_WAITING_TEXT"; // Waiting to see %doctorandroom%, you'll probably wait %waittime%
	public const string PatientStatusUsingText = "PATIENT_STATUS_USING_TEXT"; // Taking a break at %object%
	public const string PatientStatusIntreatmentText = "PATIENT_STATUS_INTREATMENT_TEXT"; // Being seen by %doctorandroom%
	public const string PatientStatusGoingtreatmentText = "PATIENT_STATUS_GOINGTREATMENT_TEXT"; // Going to see next doctor %doctorandroom%
	/// <summary>
	/// The value contains IDLE1. The digit is part of the key string, so it must be kept when the
	/// entry is looked up or translated.
	/// </summary>
	public const string PatientStatusIdle1Text = "PATIENT_STATUS_IDLE1_TEXT"; // Has nothing better to do (but: Please don't bother me, I'm busy doing nothing)
	public const string PatientStatusCuredText = "PATIENT_STATUS_CURED_TEXT"; // Completed treatment at and is being discharged
	public const string PatientStatusNotcuredText = "PATIENT_STATUS_NOTCURED_TEXT"; // Could not be helped by %doctor% and is being discharged
	public const string PatientStatusQueuetoolongText = "PATIENT_STATUS_QUEUETOOLONG_TEXT"; // Waited too long so is being discharged
	public const string PatientStatusLeavingText = "PATIENT_STATUS_LEAVING_TEXT"; // Is leaving the hospital
	public const string PatientStatusRequirescuresText = "PATIENT_STATUS_REQUIRESCURES_TEXT"; // Is awaiting specialist treatment from manual cure center
	public const string PatientStatusAwaitingdiagText = "PATIENT_STATUS_AWAITINGDIAG_TEXT"; // At reception awaiting diagnostics
	/// <summary>
	/// Blockedreason and Blocked are separate keys. By their notes, the first embeds a
	/// %blockreason% tag and the second carries no tag. Both use the PATIENT_STATUS_ stem like the
	/// other statuses above.
	/// </summary>
	public const string PatientStatusBlockedreasonText = "PATIENT_STATUS_BLOCKEDREASON_TEXT"; // Is awaiting care but ... %blockreason%
	public const string PatientStatusBlockedText = "PATIENT_STATUS_BLOCKED_TEXT"; // Being denied further treatment despite of room to go to, will leave soon
	public const string PatientStatusAdmissionText = "PATIENT_STATUS_ADMISSION_TEXT"; // Boosted to %admission%, hospital needs another room of same type

	// Used on patients info popup
	public const string PatientDialogSendhomeText = "PATIENT_DIALOG_SENDHOME_TEXT";
	/// <summary>
	/// The three send-home keys share the PATIENT_DIALOG_SENDHOME_ stem and differ only by their
	/// TEXT, CONFIRM and RESULT endings. The two requires-cures keys differ by SPECIAL_ inserted
	/// after DIALOG_. Each is its own translated entry.
	/// </summary>
	public const string PatientDialogSendhomeConfirm = "PATIENT_DIALOG_SENDHOME_CONFIRM";
	public const string PatientDialogSendhomeResult = "PATIENT_DIALOG_SENDHOME_RESULT";
	public const string PatientDialogRequiresCuresText = "PATIENT_DIALOG_REQUIRES_CURES_TEXT";
	public const string PatientDialogSpecialRequiresCuresText = "PATIENT_DIALOG_SPECIAL_REQUIRES_CURES_TEXT";

	// Room definition keys
	public const string RoomDefinitionGpName = "ROOM_DEF_GP_NAME"; // GP Treatment
	/// <summary>
	/// Each room type has three keys: NAME, SHORTNAME and DESCRIPTION. Their values are ROOM_DEF_
	/// plus the room code, so GP gives ROOM_DEF_GP_NAME, ROOM_DEF_GP_SHORTNAME and
	/// ROOM_DEF_GP_DESCRIPTION. The member names spell out Definition but the values shorten it to
	/// DEF, so search the translation data for ROOM_DEF_ when checking a room.
	/// </summary>
	public const string RoomDefinitionGpShortname = "ROOM_DEF_GP_SHORTNAME"; // GP
	public const string RoomDefinitionGpDescription = "ROOM_DEF_GP_DESCRIPTION"; // This is one of four treatment rooms.
	public const string RoomDefinitionPharmacyName = "ROOM_DEF_PHARMACY_NAME"; // Pharmacy
	public const string RoomDefinitionPharmacyShortname = "ROOM_DEF_PHARMACY_SHORTNAME"; // Pharmacy
	public const string RoomDefinitionPharmacyDescription = "ROOM_DEF_PHARMACY_DESCRIPTION"; // This room allows for the collection of medication.
	public const string RoomDefinitionLabName = "ROOM_DEF_LAB_NAME"; // Lab
	public const string RoomDefinitionLabShortname = "ROOM_DEF_LAB_SHORTNAME"; // Lab
	/// <summary>
	/// For several rooms, such as Lab here, the note beside the name, short name and description is
	/// the same. The three keys are still distinct entries and each needs its own translation. Only
	/// the _NAME, _SHORTNAME or _DESCRIPTION ending tells them apart.
	/// </summary>
	public const string RoomDefinitionLabDescription = "ROOM_DEF_LAB_DESCRIPTION"; // Lab
	public const string RoomDefinitionTreatmentName = "ROOM_DEF_TREATMENT_NAME"; // Treatment Room
	public const string RoomDefinitionTreatmentShortname = "ROOM_DEF_TREATMENT_SHORTNAME"; // Treatment Room
	public const string RoomDefinitionTreatmentDescription = "ROOM_DEF_TREATMENT_DESCRIPTION"; // This is one of four treatment rooms.
	public const string RoomDefinitionEntName = "ROOM_DEF_ENT_NAME"; // ENT - Ear, Nose and Throat
	public const string RoomDefinitionEntShortname = "ROOM_DEF_ENT_SHORTNAME"; // ENT
	public const string RoomDefinitionEntDescription = "ROOM_DEF_ENT_DESCRIPTION"; // ENT
	public const string RoomDefinitionXrayName = "ROOM_DEF_XRAY_NAME"; // X-ray Room
	public const string RoomDefinitionXrayShortname = "ROOM_DEF_XRAY_SHORTNAME"; // X-ray
	public const string RoomDefinitionXrayDescription = "ROOM_DEF_XRAY_DESCRIPTION"; // This room specializes in X-Ray images which allow a doctor to diagnose the cause of the patient's symptoms. 
	public const string RoomDefinitionPulmoName = "ROOM_DEF_PULMO_NAME"; // Pulmonology
	public const string RoomDefinitionPulmoShortname = "ROOM_DEF_PULMO_SHORTNAME"; // Pulmonology
	public const string RoomDefinitionPulmoDescription = "ROOM_DEF_PULMO_DESCRIPTION"; // Pulmonology 
	public const string RoomDefinitionWardName = "ROOM_DEF_WARD_NAME"; // Ward
	public const string RoomDefinitionWardShortname = "ROOM_DEF_WARD_SHORTNAME"; // Ward
	/// <summary>
	/// The notes are English reference text only and play no part at runtime. What is displayed
	/// comes from the translation entry under ROOM_DEF_WARD_DESCRIPTION.
	/// </summary>
	public const string RoomDefinitionWardDescription = "ROOM_DEF_WARD_DESCRIPTION"; // This room compares the signs and symptoms that the patient is presenting and comparing it to the medical history; also, asking for historical patient data from the nurses' station.
	public const string RoomDefinitionCardioName = "ROOM_DEF_CARDIO_NAME"; // Cardiology
	public const string RoomDefinitionCardioShortname = "ROOM_DEF_CARDIO_SHORTNAME"; // Cardiology
	public const string RoomDefinitionCardioDescription = "ROOM_DEF_CARDIO_DESCRIPTION"; // Cardiology
	public const string RoomDefinitionPsyName = "ROOM_DEF_PSY_NAME"; // Psychology
	public const string RoomDefinitionPsyShortname = "ROOM_DEF_PSY_SHORTNAME"; // Psychology
	public const string RoomDefinitionPsyDescription = "ROOM_DEF_PSY_DESCRIPTION"; // Psychology
	public const string RoomDefinitionOperatingName = "ROOM_DEF_OPERATING_NAME"; // Operating Room
	public const string RoomDefinitionOperatingShortname = "ROOM_DEF_OPERATING_SHORTNAME"; // Operating Room
	public const string RoomDefinitionOperatingDescription = "ROOM_DEF_OPERATING_DESCRIPTION"; // A place for specialized diagnostics of internal body systems or organs. Take your time and select the correct diagnosis.
	public const string RoomDefinitionGastroName = "ROOM_DEF_GASTRO_NAME"; // Gastroenterology (Endoscopy)
	public const string RoomDefinitionGastroShortname = "ROOM_DEF_GASTRO_SHORTNAME"; // Gastroenterology
	public const string RoomDefinitionGastroDescription = "ROOM_DEF_GASTRO_DESCRIPTION"; // Gastroenterology (Endoscopy)
	public const string RoomDefinitionMriName = "ROOM_DEF_MRI_NAME"; // MRI Scan
	public const string RoomDefinitionMriShortname = "ROOM_DEF_MRI_SHORTNAME"; // MRI Scan
	public const string RoomDefinitionMriDescription = "ROOM_DEF_MRI_DESCRIPTION";
	public const string RoomDefinitionToiletName = "ROOM_DEF_TOILET_NAME"; // Toilet
	public const string RoomDefinitionToiletShortname = "ROOM_DEF_TOILET_SHORTNAME"; // Toilet
	public const string RoomDefinitionToiletDescription = "ROOM_DEF_TOILET_DESCRIPTION"; // Make sure to have your patients use the restrooms!
	public const string RoomDefinitionHandyclosetName = "ROOM_DEF_HANDYCLOSET_NAME"; // Handy Closet
	public const string RoomDefinitionHandyclosetShortname = "ROOM_DEF_HANDYCLOSET_SHORTNAME"; // Handy Closet
	public const string RoomDefinitionHandyclosetDescription = "ROOM_DEF_HANDYCLOSET_DESCRIPTION"; // Handy Closet
	public const string RoomDefinitionStaffroomName = "ROOM_DEF_STAFFROOM_NAME"; // Staff Room
	public const string RoomDefinitionStaffroomShortname = "ROOM_DEF_STAFFROOM_SHORTNAME"; // Staff Room
	public const string RoomDefinitionStaffroomDescription = "ROOM_DEF_STAFFROOM_DESCRIPTION"; // Staff Room.
	public const string RoomDefinitionCafeName = "ROOM_DEF_CAFE_NAME"; // Cafe
	public const string RoomDefinitionCafeShortname = "ROOM_DEF_CAFE_SHORTNAME"; // Cafe
	public const string RoomDefinitionCafeDescription = "ROOM_DEF_CAFE_DESCRIPTION"; // Convenient food, for when you have some spare time.
	public const string RoomDefinitionReceptionName = "ROOM_DEF_RECEPTION_NAME"; // Reception
	public const string RoomDefinitionReceptionShortname = "ROOM_DEF_RECEPTION_SHORTNAME"; // Reception
	public const string RoomDefinitionReceptionDescription = "ROOM_DEF_RECEPTION_DESCRIPTION"; // Reception
	public const string RoomDefinitionUltrasoundName = "ROOM_DEF_ULTRASOUND_NAME"; // Ultrasound Scan
	public const string RoomDefinitionUltrasoundShortname = "ROOM_DEF_ULTRASOUND_SHORTNAME"; // Ultrasound Scan
	public const string RoomDefinitionUltrasoundDescription = "ROOM_DEF_ULTRASOUND_DESCRIPTION";
	/// <summary>
	/// The room code here is written OPHTAMOLOGY in both the member names and the values. The
	/// translation entries must use that same spelling of the code for the lookup to match.
	/// </summary>
	public const string RoomDefinitionOphtamologyName = "ROOM_DEF_OPHTAMOLOGY_NAME"; // Ophtalmology
	public const string RoomDefinitionOphtamologyShortname = "ROOM_DEF_OPHTAMOLOGY_SHORTNAME"; // Ophtalmology
	public const string RoomDefinitionOphtamologyDescription = "ROOM_DEF_OPHTAMOLOGY_DESCRIPTION";
	public const string RoomDefinitionDermatologyName = "ROOM_DEF_DERMATOLOGY_NAME"; // Dermatology
	public const string RoomDefinitionDermatologyShortname = "ROOM_DEF_DERMATOLOGY_SHORTNAME"; // Dermatology
	public const string RoomDefinitionDermatologyDescription = "ROOM_DEF_DERMATOLOGY_DESCRIPTION";
	public const string RoomDefinitionCtscanName = "ROOM_DEF_CTSCAN_NAME"; // CT scanner
	public const string RoomDefinitionCtscanShortname = "ROOM_DEF_CTSCAN_SHORTNAME"; // CT scanner
	public const string RoomDefinitionCtscanDescription = "ROOM_DEF_CTSCAN_DESCRIPTION";
	/// <summary>
	/// The laser room follows the same three-key pattern as every room above. Adding a room type
	/// here means adding all three of NAME, SHORTNAME and DESCRIPTION so the set stays parallel.
	/// </summary>
	public const string RoomDefinitionLaserName = "ROOM_DEF_LASER_NAME";
	public const string RoomDefinitionLaserShortname = "ROOM_DEF_LASER_SHORTNAME";
	public const string RoomDefinitionLaserDescription = "ROOM_DEF_LASER_DESCRIPTION";

	// Room statuses based on issues, DEPRECATED, ADD ALL AT ONCE
	public const string RoomDescBrokenText = "ROOM_DESC_BROKEN_TEXT"; // room is broken
	/// <summary>
	/// These values start ROOM_DESC_ and end _TEXT, a different stem from the ROOM_DEF_ definitions
	/// above. CanserviceSingular and CanservicePlural carry the same note and differ only by
	/// SINGULAR or PLURAL in the value. Which of the two applies is decided by whoever reads them,
	/// not by the key.
	/// </summary>
	public const string RoomDescNohandyText = "ROOM_DESC_NOHANDY_TEXT"; // no handymen hired, add at least one to fix broken rooms
	public const string RoomDescHandysummonedText = "ROOM_DESC_HANDYSUMMONED_TEXT"; // fixing is id, has first rise before lowering health
	public const string RoomDescCanserviceSingularText = "ROOM_DESC_CANSERVICE_SINGULAR_TEXT"; // more than one room, but can only fix one at a time
	public const string RoomDescCanservicePluralText = "ROOM_DESC_CANSERVICE_PLURAL_TEXT"; // more than one room, but can only fix one at a time
	/// <summary>
	/// TreatingName and TreatingXpeople are two separate keys. Per their notes, one names a single
	/// staff member in the room and the other covers more than one person waiting.
	/// </summary>
	public const string RoomDescTreatingNameText = "ROOM_DESC_TREATING_NAME_TEXT"; // name of staff member whos in the room
	public const string RoomDescTreatingXpeopleText = "ROOM_DESC_TREATING_XPEOPLE_TEXT"; // more than one person is waiting

	// Used for room upgrades
	public const string RoomUpgradeUpgradetolevelText = "ROOM_UPGRADE_UPGRADETOLEVEL_TEXT"; // "Lv."
	/// <summary>
	/// The two upgrade keys share ROOM_UPGRADE_. Their notes give the English text, one a level
	/// prefix and one a max-level message.
	/// </summary>
	public const string RoomUpgradeRoomismaxlvlText = "ROOM_UPGRADE_ROOMISMAXLVL_TEXT"; // "Room is at the highest possible level"

	// Misc room functions talking to staff at doorway
	public const string RoomMiscRoomtypelevelText = "ROOM_MISC_ROOMTYPELEVEL_TEXT"; // "Lv.%number% %title%" > Lv.3 GP Treatment
	/// <summary>
	/// These values share ROOM_MISC_ and end _TEXT. Each is a standalone sentence per its note, and
	/// only RoomMiscRoomtypelevelText above carries tags.
	/// </summary>
	public const string RoomMiscMissingstaffText = "ROOM_MISC_MISSINGSTAFF_TEXT"; // "This room has no staff!"
	public const string RoomMiscStoredText = "ROOM_MISC_STORED_TEXT"; // "Stored in warehouse because there were too many rooms built already!"
	public const string RoomMiscUnderconstructionText = "ROOM_MISC_UNDERCONSTRUCTION_TEXT"; // "This room is under construction, speed it up with diamonds, or doubleclick/tap it to view details"
	public const string RoomMiscAlreadyownText = "ROOM_MISC_ALREADYOWN_TEXT"; // "You already own another room of this type. "

	// Support keys for the room staff selection screens
	// "Staff for GP Treatment - Lv 3", "Staff for Pharmacy - Lv 1", ...
	public const string RoomStaffSelectionHeadline = "ROOM_STAFF_SELECTION_HEADLINE";
	/// <summary>
	/// In NO_X_ASSIGNED and NO_UNASSIGNED_X, the letter X is part of the key string itself. The
	/// lookup has to use it verbatim. The two pairs differ by where the X sits: NostaffassignedText
	/// and NoXAssignedText are one pair, and NounassignedText and NoUnassignedXText the other.
	/// </summary>
	public const string RoomStaffNostaffassignedText = "ROOM_STAFF_NOSTAFFASSIGNED_TEXT";
	public const string RoomStaffNoXAssignedText = "ROOM_STAFF_NO_X_ASSIGNED_TEXT";
	public const string RoomStaffNounassignedText = "ROOM_STAFF_NOUNASSIGNED_TEXT";
	public const string RoomStaffNoUnassignedXText = "ROOM_STAFF_NO_UNASSIGNED_X_TEXT";
	public const string RoomStaffGoHireMoreStaff = "ROOM_STAFF_GO_HIRE_MORE_STAFF";

	// Prop Definition keys, first the actual prop items
	public const string PropDefinitionPlantPottedName = "PROP_DEF_PLANT_POTTED_NAME";
	/// <summary>
	/// Each prop has three keys, NAME, PLURAL and DESC, under PROP_DEF_ plus the prop code. The
	/// plural ends in plain _PLURAL here, while the generic category keys further down end in
	/// _PLURAL_NAME. The two sets therefore cannot be matched by a single suffix rule.
	/// </summary>
	public const string PropDefinitionPlantPottedPlural = "PROP_DEF_PLANT_POTTED_PLURAL";
	public const string PropDefinitionPlantPottedDesc = "PROP_DEF_PLANT_POTTED_DESC";
	public const string PropDefinitionPlantLargePottedName = "PROP_DEF_PLANT_LARGE_POTTED_NAME";
	public const string PropDefinitionPlantLargePottedPlural = "PROP_DEF_PLANT_LARGE_POTTED_PLURAL";
	public const string PropDefinitionPlantLargePottedDesc = "PROP_DEF_PLANT_LARGE_POTTED_DESC";

	/// <summary>
	/// A blank line separates one prop's triple from the next. Keeping each NAME, PLURAL and DESC
	/// together makes an incomplete triple easy to see at a glance.
	/// </summary>
	public const string PropDefinitionPlantWhiteBushName = "PROP_DEF_PLANT_WHITE_BUSH_NAME";
	public const string PropDefinitionPlantWhiteBushPlural = "PROP_DEF_PLANT_WHITE_BUSH_PLURAL";
	public const string PropDefinitionPlantWhiteBushDesc = "PROP_DEF_PLANT_WHITE_BUSH_DESC";

	public const string PropDefinitionPlantBambooName = "PROP_DEF_PLANT_BAMBOO_NAME";
	public const string PropDefinitionPlantBambooPlural = "PROP_DEF_PLANT_BAMBOO_PLURAL";
	public const string PropDefinitionPlantBambooDesc = "PROP_DEF_PLANT_BAMBOO_DESC";

	public const string PropDefinitionPlantCactusSmallName = "PROP_DEF_PLANT_CACTUS_SMALL_NAME";
	public const string PropDefinitionPlantCactusSmallPlural = "PROP_DEF_PLANT_CACTUS_SMALL_PLURAL";
	public const string PropDefinitionPlantCactusSmallDesc = "PROP_DEF_PLANT_CACTUS_SMALL_DESC";

	public const string PropDefinitionPlantCactusName = "PROP_DEF_PLANT_CACTUS_NAME";
	public const string PropDefinitionPlantCactusPlural = "PROP_DEF_PLANT_CACTUS_PLURAL";
	public const string PropDefinitionPlantCactusDesc = "PROP_DEF_PLANT_CACTUS_DESC";

	public const string PropDefinitionPlantRedBushName = "PROP_DEF_PLANT_RED_BUSH_NAME";
	public const string PropDefinitionPlantRedBushPlural = "PROP_DEF_PLANT_RED_BUSH_PLURAL";
	public const string PropDefinitionPlantRedBushDesc = "PROP_DEF_PLANT_RED_BUSH_DESC";

	public const string PropDefinitionPlantRedPottedName = "PROP_DEF_PLANT_RED_POTTED_NAME";
	public const string PropDefinitionPlantRedPottedPlural = "PROP_DEF_PLANT_RED_POTTED_PLURAL";
	public const string PropDefinitionPlantRedPottedDesc = "PROP_DEF_PLANT_RED_POTTED_DESC";

	public const string PropDefinitionPlantWhitePottedName = "PROP_DEF_PLANT_WHITE_POTTED_NAME";
	public const string PropDefinitionPlantWhitePottedPlural = "PROP_DEF_PLANT_WHITE_POTTED_PLURAL";
	public const string PropDefinitionPlantWhitePottedDesc = "PROP_DEF_PLANT_WHITE_POTTED_DESC";

	public const string PropDefinitionPlantYellowLilyName = "PROP_DEF_PLANT_YELLOW_LILY_NAME";
	public const string PropDefinitionPlantYellowLilyPlural = "PROP_DEF_PLANT_YELLOW_LILY_PLURAL";
	public const string PropDefinitionPlantYellowLilyDesc = "PROP_DEF_PLANT_YELLOW_LILY_DESC";

	/// <summary>
	/// POTTED_DAISIES and SMALL_POTTED_DAISIES are separate props with separate triples. The size
	/// word comes before POTTED in the value, whereas in PLANT_LARGE_POTTED above the size word
	/// comes before POTTED in the same way.
	/// </summary>
	public const string PropDefinitionPlantPottedDaisiesName = "PROP_DEF_PLANT_POTTED_DAISIES_NAME";
	public const string PropDefinitionPlantPottedDaisiesPlural = "PROP_DEF_PLANT_POTTED_DAISIES_PLURAL";
	public const string PropDefinitionPlantPottedDaisiesDesc = "PROP_DEF_PLANT_POTTED_DAISIES_DESC";

	public const string PropDefinitionPlantYellowBambooName = "PROP_DEF_PLANT_YELLOW_BAMBOO_NAME";
	public const string PropDefinitionPlantYellowBambooPlural = "PROP_DEF_PLANT_YELLOW_BAMBOO_PLURAL";
	public const string PropDefinitionPlantYellowBambooDesc = "PROP_DEF_PLANT_YELLOW_BAMBOO_DESC";

	public const string PropDefinitionPlantSmallPottedDaisiesName = "PROP_DEF_PLANT_SMALL_POTTED_DAISIES_NAME";
	public const string PropDefinitionPlantSmallPottedDaisiesPlural = "PROP_DEF_PLANT_SMALL_POTTED_DAISIES_PLURAL";
	public const string PropDefinitionPlantSmallPottedDaisiesDesc = "PROP_DEF_PLANT_SMALL_POTTED_DAISIES_DESC";

	public const string PropDefinitionPlantPumpkinName = "PROP_DEF_PLANT_PUMPKIN_NAME";
	public const string PropDefinitionPlantPumpkinPlural = "PROP_DEF_PLANT_PUMPKIN_PLURAL";
	public const string PropDefinitionPlantPumpkinDesc = "PROP_DEF_PLANT_PUMPKIN_DESC";

	// Env keys
	public const string PropDefinitionBinSmallName = "PROP_DEF_BIN_SMALL_NAME";
	/// <summary>
	/// Bins come in SMALL and MEDIUM sizes, each with its own full triple under PROP_DEF_BIN_.
	/// </summary>
	public const string PropDefinitionBinSmallPlural = "PROP_DEF_BIN_SMALL_PLURAL";
	public const string PropDefinitionBinSmallDesc = "PROP_DEF_BIN_SMALL_DESC";
	public const string PropDefinitionBinMediumName = "PROP_DEF_BIN_MEDIUM_NAME";
	public const string PropDefinitionBinMediumPlural = "PROP_DEF_BIN_MEDIUM_PLURAL";
	public const string PropDefinitionBinMediumDesc = "PROP_DEF_BIN_MEDIUM_DESC";

	/// <summary>
	/// The three machine props share the _MACHINE_ segment in their values: DRINKS, COFFEE and
	/// SNACKS. Each has its own NAME, PLURAL and DESC.
	/// </summary>
	public const string PropDefinitionDrinksMachineName = "PROP_DEF_DRINKS_MACHINE_NAME";
	public const string PropDefinitionDrinksMachinePlural = "PROP_DEF_DRINKS_MACHINE_PLURAL";
	public const string PropDefinitionDrinksMachineDesc = "PROP_DEF_DRINKS_MACHINE_DESC";
	public const string PropDefinitionCoffeeMachineName = "PROP_DEF_COFFEE_MACHINE_NAME";
	public const string PropDefinitionCoffeeMachinePlural = "PROP_DEF_COFFEE_MACHINE_PLURAL";
	public const string PropDefinitionCoffeeMachineDesc = "PROP_DEF_COFFEE_MACHINE_DESC";
	public const string PropDefinitionSnacksMachineName = "PROP_DEF_SNACKS_MACHINE_NAME";
	public const string PropDefinitionSnacksMachinePlural = "PROP_DEF_SNACKS_MACHINE_PLURAL";
	public const string PropDefinitionSnacksMachineDesc = "PROP_DEF_SNACKS_MACHINE_DESC";

	// Furni keys
	public const string PropDefinitionBasicBenchName = "PROP_DEF_BASIC_BENCH_NAME";
	/// <summary>
	/// Every bench here carries BENCH in its value except PropDefinitionBasicYellow, whose value is
	/// PROP_DEF_BASIC_YELLOW_NAME. A search of the translation data for _BENCH_ therefore misses
	/// that triple.
	/// </summary>
	public const string PropDefinitionBasicBenchPlural = "PROP_DEF_BASIC_BENCH_PLURAL";
	public const string PropDefinitionBasicBenchDesc = "PROP_DEF_BASIC_BENCH_DESC";

	public const string PropDefinitionGreenBenchName = "PROP_DEF_GREEN_BENCH_NAME";
	public const string PropDefinitionGreenBenchPlural = "PROP_DEF_GREEN_BENCH_PLURAL";
	public const string PropDefinitionGreenBenchDesc = "PROP_DEF_GREEN_BENCH_DESC";

	public const string PropDefinitionBasicYellowName = "PROP_DEF_BASIC_YELLOW_NAME";
	public const string PropDefinitionBasicYellowPlural = "PROP_DEF_BASIC_YELLOW_PLURAL";
	public const string PropDefinitionBasicYellowDesc = "PROP_DEF_BASIC_YELLOW_DESC";

	public const string PropDefinitionRedBenchName = "PROP_DEF_RED_BENCH_NAME";
	public const string PropDefinitionRedBenchPlural = "PROP_DEF_RED_BENCH_PLURAL";
	public const string PropDefinitionRedBenchDesc = "PROP_DEF_RED_BENCH_DESC";

	public const string PropDefinitionReclinerBenchName = "PROP_DEF_RECLINER_BENCH_NAME";
	public const string PropDefinitionReclinerBenchPlural = "PROP_DEF_RECLINER_BENCH_PLURAL";
	public const string PropDefinitionReclinerBenchDesc = "PROP_DEF_RECLINER_BENCH_DESC";

	public const string PropDefinitionFoldingBenchName = "PROP_DEF_FOLDING_BENCH_NAME";
	public const string PropDefinitionFoldingBenchPlural = "PROP_DEF_FOLDING_BENCH_PLURAL";
	public const string PropDefinitionFoldingBenchDesc = "PROP_DEF_FOLDING_BENCH_DESC";

	public const string PropDefinitionWoodenBenchName = "PROP_DEF_WOODEN_BENCH_NAME";
	public const string PropDefinitionWoodenBenchPlural = "PROP_DEF_WOODEN_BENCH_PLURAL";
	public const string PropDefinitionWoodenBenchDesc = "PROP_DEF_WOODEN_BENCH_DESC";

	public const string PropDefinitionSofaBenchName = "PROP_DEF_SOFA_BENCH_NAME";
	public const string PropDefinitionSofaBenchPlural = "PROP_DEF_SOFA_BENCH_PLURAL";
	public const string PropDefinitionSofaBenchDesc = "PROP_DEF_SOFA_BENCH_DESC";

	/// <summary>
	/// The plain statue uses the bare stem PROP_DEF_STATUE. Each variant inserts its own word or
	/// words after STATUE_, such as GREEN_CURVE, GRAY_METAL or PUMPKINHEAD, before the NAME, PLURAL
	/// or DESC ending.
	/// </summary>
	public const string PropDefinitionStatueName = "PROP_DEF_STATUE_NAME";
	public const string PropDefinitionStatuePlural = "PROP_DEF_STATUE_PLURAL";
	public const string PropDefinitionStatueDesc = "PROP_DEF_STATUE_DESC";

	public const string PropDefinitionStatueGreenCurveName = "PROP_DEF_STATUE_GREEN_CURVE_NAME";
	public const string PropDefinitionStatueGreenCurvePlural = "PROP_DEF_STATUE_GREEN_CURVE_PLURAL";
	public const string PropDefinitionStatueGreenCurveDesc = "PROP_DEF_STATUE_GREEN_CURVE_DESC";

	public const string PropDefinitionStatueGrayMetalName = "PROP_DEF_STATUE_GRAY_METAL_NAME";
	public const string PropDefinitionStatueGrayMetalPlural = "PROP_DEF_STATUE_GRAY_METAL_PLURAL";
	public const string PropDefinitionStatueGrayMetalDesc = "PROP_DEF_STATUE_GRAY_METAL_DESC";


	public const string PropDefinitionStatueFractalName = "PROP_DEF_STATUE_FRACTAL_NAME";
	public const string PropDefinitionStatueFractalPlural = "PROP_DEF_STATUE_FRACTAL_PLURAL";
	public const string PropDefinitionStatueFractalDesc = "PROP_DEF_STATUE_FRACTAL_DESC";

	public const string PropDefinitionStatueRingsName = "PROP_DEF_STATUE_RINGS_NAME";
	public const string PropDefinitionStatueRingsPlural = "PROP_DEF_STATUE_RINGS_PLURAL";
	public const string PropDefinitionStatueRingsDesc = "PROP_DEF_STATUE_RINGS_DESC";

	public const string PropDefinitionStatueCoralName = "PROP_DEF_STATUE_CORAL_NAME";
	public const string PropDefinitionStatueCoralPlural = "PROP_DEF_STATUE_CORAL_PLURAL";
	public const string PropDefinitionStatueCoralDesc = "PROP_DEF_STATUE_CORAL_DESC";

	public const string PropDefinitionStatueDoctorName = "PROP_DEF_STATUE_DOCTOR_NAME";
	public const string PropDefinitionStatueDoctorPlural = "PROP_DEF_STATUE_DOCTOR_PLURAL";
	public const string PropDefinitionStatueDoctorDesc = "PROP_DEF_STATUE_DOCTOR_DESC";

	public const string PropDefinitionStatuePearlName = "PROP_DEF_STATUE_PEARL_NAME";
	public const string PropDefinitionStatuePearlPlural = "PROP_DEF_STATUE_PEARL_PLURAL";
	public const string PropDefinitionStatuePearlDesc = "PROP_DEF_STATUE_PEARL_DESC";


	public const string PropDefinitionStatueModernCirclesName = "PROP_DEF_STATUE_MODERN_CIRCLES_NAME";
	public const string PropDefinitionStatueModernCirclesPlural = "PROP_DEF_STATUE_MODERN_CIRCLES_PLURAL";
	public const string PropDefinitionStatueModernCirclesDesc = "PROP_DEF_STATUE_MODERN_CIRCLES_DESC";

	public const string PropDefinitionStatueCauldronName = "PROP_DEF_STATUE_CAULDRON_NAME";
	public const string PropDefinitionStatueCauldronPlural = "PROP_DEF_STATUE_CAULDRON_PLURAL";
	public const string PropDefinitionStatueCauldronDesc = "PROP_DEF_STATUE_CAULDRON_DESC";

	/// <summary>
	/// PUMPKINHEAD is a statue key under PROP_DEF_STATUE_. It is separate from the PLANT_PUMPKIN
	/// triple in the plant group, although both mention pumpkin.
	/// </summary>
	public const string PropDefinitionStatuePumpkinheadName = "PROP_DEF_STATUE_PUMPKINHEAD_NAME";
	public const string PropDefinitionStatuePumpkinheadPlural = "PROP_DEF_STATUE_PUMPKINHEAD_PLURAL";
	public const string PropDefinitionStatuePumpkinheadDesc = "PROP_DEF_STATUE_PUMPKINHEAD_DESC";

	public const string PropDefinitionStatueDraculaName = "PROP_DEF_STATUE_DRACULA_NAME";
	public const string PropDefinitionStatueDraculaPlural = "PROP_DEF_STATUE_DRACULA_PLURAL";
	public const string PropDefinitionStatueDraculaDesc = "PROP_DEF_STATUE_DRACULA_DESC";

	// Generic plant keys
	// "This plant reduces health lost by 2%"
	public const string PropDefinitionGenericBinName = "PROP_DEF_GENERIC_BIN_NAME";
	/// <summary>
	/// This group holds ten keys, a singular and a plural name for each of five prop categories:
	/// bin, plant, vending, bench and statue. Unlike the specific props above, they have no DESC
	/// entry, and the plural ends in _PLURAL_NAME.
	/// </summary>
	public const string PropDefinitionGenericBinPluralName = "PROP_DEF_GENERIC_BIN_PLURAL_NAME";
	public const string PropDefinitionGenericPlantName = "PROP_DEF_GENERIC_PLANT_NAME";
	public const string PropDefinitionGenericPlantPluralName = "PROP_DEF_GENERIC_PLANT_PLURAL_NAME";
	public const string PropDefinitionGenericVendingName = "PROP_DEF_GENERIC_VENDING_NAME";
	public const string PropDefinitionGenericVendingPluralName = "PROP_DEF_GENERIC_VENDING_PLURAL_NAME";
	public const string PropDefinitionGenericBenchName = "PROP_DEF_GENERIC_BENCH_NAME";
	public const string PropDefinitionGenericBenchPluralName = "PROP_DEF_GENERIC_BENCH_PLURAL_NAME";
	public const string PropDefinitionGenericStatueName = "PROP_DEF_GENERIC_STATUE_NAME";
	public const string PropDefinitionGenericStatuePluralName = "PROP_DEF_GENERIC_STATUE_PLURAL_NAME";

	// Replace [NUMBER] with reductions in health lost and happiness lost respectively
	public const string PropEffectReduceshealthlossText = "PROP_EFFECT_REDUCESHEALTHLOSS_TEXT";
	/// <summary>
	/// Both texts carry the [NUMBER] tag from the note above, one for health loss and one for
	/// happiness loss. Because the tag is replaced as written, every translation must keep [NUMBER]
	/// intact, brackets included.
	/// </summary>
	public const string PropEffectReduceshappinesslossText = "PROP_EFFECT_REDUCESHAPPINESSLOSS_TEXT";

	// Patient is near (and therefore affected) by a specific prop
	public const string PropMiscCurrentpatientText = "PROP_MISC_CURRENTPATIENT_TEXT";

	// Illness Definition keys
	// TOP 10 ILLNESSES--------------------------------------------------------------
	public const string IllnessDefinitionCommoncoldName = "ILLNESS_DEF_COMMONCOLD_NAME"; // Common cold
	/// <summary>
	/// Each illness has a NAME key and a DESC key under ILLNESS_DEF_. The notes give only the
	/// English name, and the DESC constants carry no note, so the description text exists only in
	/// the translation data.
	/// </summary>
	public const string IllnessDefinitionCommoncoldDesc = "ILLNESS_DEF_COMMONCOLD_DESC";
	public const string IllnessDefinitionSkinrashName = "ILLNESS_DEF_SKINRASH_NAME"; // Skin rash
	public const string IllnessDefinitionSkinrashDesc = "ILLNESS_DEF_SKINRASH_DESC";
	public const string IllnessDefinitionFluName = "ILLNESS_DEF_FLU_NAME"; // Flu
	public const string IllnessDefinitionFluDesc = "ILLNESS_DEF_FLU_DESC";
	public const string IllnessDefinitionAnemiaName = "ILLNESS_DEF_ANEMIA_NAME"; // Anemia
	public const string IllnessDefinitionAnemiaDesc = "ILLNESS_DEF_ANEMIA_DESC";
	public const string IllnessDefinitionHighsugarName = "ILLNESS_DEF_HIGHSUGAR_NAME"; // High sugar levels
	public const string IllnessDefinitionHighsugarDesc = "ILLNESS_DEF_HIGHSUGAR_DESC";
	public const string IllnessDefinitionIntoxicationName = "ILLNESS_DEF_INTOXICATION_NAME"; //  Intoxication
	public const string IllnessDefinitionIntoxicationDesc = "ILLNESS_DEF_INTOXICATION_DESC";
	public const string IllnessDefinitionLaryngitisName = "ILLNESS_DEF_LARYNGITIS_NAME"; //  Laryngitis
	public const string IllnessDefinitionLaryngitisDesc = "ILLNESS_DEF_LARYNGITIS_DESC";
	public const string IllnessDefinitionStrepthroatName = "ILLNESS_DEF_STREPTHROAT_NAME"; //  Strep throat
	public const string IllnessDefinitionStrepthroatDesc = "ILLNESS_DEF_STREPTHROAT_DESC";
	public const string IllnessDefinitionFracturednoseName = "ILLNESS_DEF_FRACTUREDNOSE_NAME"; //  Fractured nose
	public const string IllnessDefinitionFracturednoseDesc = "ILLNESS_DEF_FRACTUREDNOSE_DESC";
	public const string IllnessDefinitionSinusdiseaseName = "ILLNESS_DEF_SINUSDISEASE_NAME"; //  Sinus disease
	public const string IllnessDefinitionSinusdiseaseDesc = "ILLNESS_DEF_SINUSDISEASE_DESC";
	public const string IllnessDefinitionSprainedwristName = "ILLNESS_DEF_SPRAINEDWRIST_NAME"; //  Sprained wrist
	public const string IllnessDefinitionSprainedwristDesc = "ILLNESS_DEF_SPRAINEDWRIST_DESC";
	public const string IllnessDefinitionFracturedribName = "ILLNESS_DEF_FRACTUREDRIB_NAME"; //  Fractured rib
	public const string IllnessDefinitionFracturedribDesc = "ILLNESS_DEF_FRACTUREDRIB_DESC";
	public const string IllnessDefinitionSprainedankleName = "ILLNESS_DEF_SPRAINEDANKLE_NAME"; //  Sprained ankle
	public const string IllnessDefinitionSprainedankleDesc = "ILLNESS_DEF_SPRAINEDANKLE_DESC";
	public const string IllnessDefinitionAllergyName = "ILLNESS_DEF_ALLERGY_NAME"; // Allergy
	public const string IllnessDefinitionAllergyDesc = "ILLNESS_DEF_ALLERGY_DESC";
	// TOP 20 ILLNESSES--------------------------------------------------------------

	// KEYS OUTSIDE THE TOP 20
	public const string IllnessDefinitionTuberculosisName = "ILLNESS_DEF_TUBERCULOSIS_NAME"; // Tuberculosis
	/// <summary>
	/// The NAME and DESC pairing continues below. Most multi-word illnesses run their words
	/// together, as in LUNGDISEASE or ENLARGEDHEART. A few near the end separate words with
	/// underscores, as in COR_ARTERY_DISEASE, PULM_FIBROSIS and KELOID_SCAR. Because of this, a
	/// value cannot be rebuilt from an illness name by one rule.
	/// </summary>
	public const string IllnessDefinitionTuberculosisDesc = "ILLNESS_DEF_TUBERCULOSIS_DESC";
	public const string IllnessDefinitionPneumoniaName = "ILLNESS_DEF_PNEUMONIA_NAME"; // Pneumonia
	public const string IllnessDefinitionPneumoniaDesc = "ILLNESS_DEF_PNEUMONIA_DESC";
	public const string IllnessDefinitionLungdiseaseName = "ILLNESS_DEF_LUNGDISEASE_NAME"; //  Lung disease
	public const string IllnessDefinitionLungdiseaseDesc = "ILLNESS_DEF_LUNGDISEASE_DESC";
	public const string IllnessDefinitionAnxietyName = "ILLNESS_DEF_ANXIETY_NAME"; // Anxiety
	public const string IllnessDefinitionAnxietyDesc = "ILLNESS_DEF_ANXIETY_DESC";
	public const string IllnessDefinitionInsomniaName = "ILLNESS_DEF_INSOMNIA_NAME"; // Insomnia
	public const string IllnessDefinitionInsomniaDesc = "ILLNESS_DEF_INSOMNIA_DESC";
	public const string IllnessDefinitionParanoiaName = "ILLNESS_DEF_PARANOIA_NAME"; // Paranoia
	public const string IllnessDefinitionParanoiaDesc = "ILLNESS_DEF_PARANOIA_DESC";
	public const string IllnessDefinitionArrhythmiaName = "ILLNESS_DEF_ARRHYTHMIA_NAME"; // Arrhythmia
	public const string IllnessDefinitionArrhythmiaDesc = "ILLNESS_DEF_ARRHYTHMIA_DESC";
	public const string IllnessDefinitionEnlargedheartName = "ILLNESS_DEF_ENLARGEDHEART_NAME"; // Enlarged heart
	public const string IllnessDefinitionEnlargedheartDesc = "ILLNESS_DEF_ENLARGEDHEART_DESC";
	public const string IllnessDefinitionAtherosclerosisName = "ILLNESS_DEF_ATHEROSCLEROSIS_NAME"; // Atherosclerosis
	public const string IllnessDefinitionAtherosclerosisDesc = "ILLNESS_DEF_ATHEROSCLEROSIS_DESC";
	public const string IllnessDefinitionHeartvalveName = "ILLNESS_DEF_HEARTVALVE_NAME"; // Heart valve disease
	public const string IllnessDefinitionHeartvalveDesc = "ILLNESS_DEF_HEARTVALVE_DESC";
	public const string IllnessDefinitionDiarrheaName = "ILLNESS_DEF_DIARRHEA_NAME"; // Diarrhea
	public const string IllnessDefinitionDiarrheaDesc = "ILLNESS_DEF_DIARRHEA_DESC";
	public const string IllnessDefinitionAppendicitisName = "ILLNESS_DEF_APPENDICITIS_NAME"; // Appendicitis
	public const string IllnessDefinitionAppendicitisDesc = "ILLNESS_DEF_APPENDICITIS_DESC";
	public const string IllnessDefinitionGallstonesName = "ILLNESS_DEF_GALLSTONES_NAME"; // Gallstones
	public const string IllnessDefinitionGallstonesDesc = "ILLNESS_DEF_GALLSTONES_DESC";
	public const string IllnessDefinitionPrinzmetalName = "ILLNESS_DEF_PRINZMETAL_NAME"; // Prinzmetal's angina
	public const string IllnessDefinitionPrinzmetalDesc = "ILLNESS_DEF_PRINZMETAL_DESC";
	public const string IllnessDefinitionAstigmatismName = "ILLNESS_DEF_ASTIGMATISM_NAME"; // Astigmatism
	public const string IllnessDefinitionAstigmatismDesc = "ILLNESS_DEF_ASTIGMATISM_DESC";
	public const string IllnessDefinitionGlaucomaName = "ILLNESS_DEF_GLAUCOMA_NAME"; // Glaucoma
	public const string IllnessDefinitionGlaucomaDesc = "ILLNESS_DEF_GLAUCOMA_DESC";
	public const string IllnessDefinitionDermatitisName = "ILLNESS_DEF_DERMATITIS_NAME"; // Dermatitis
	public const string IllnessDefinitionDermatitisDesc = "ILLNESS_DEF_DERMATITIS_DESC";
	public const string IllnessDefinitionSkininfectionName = "ILLNESS_DEF_SKININFECTION_NAME"; // Skin infections
	public const string IllnessDefinitionSkininfectionDesc = "ILLNESS_DEF_SKININFECTION_DESC";
	public const string IllnessDefinitionKidneydiseaseName = "ILLNESS_DEF_KIDNEYDISEASE_NAME"; // Kidney disease
	public const string IllnessDefinitionKidneydiseaseDesc = "ILLNESS_DEF_KIDNEYDISEASE_DESC";
	public const string IllnessDefinitionThyroiditisName = "ILLNESS_DEF_THYROIDITIS_NAME"; // Thyroiditis
	public const string IllnessDefinitionThyroiditisDesc = "ILLNESS_DEF_THYROIDITIS_DESC";
	public const string IllnessDefinitionCataractName = "ILLNESS_DEF_CATARACT_NAME"; // Cataract
	public const string IllnessDefinitionCataractDesc = "ILLNESS_DEF_CATARACT_DESC";
	public const string IllnessDefinitionCorArteryDiseaseName = "ILLNESS_DEF_COR_ARTERY_DISEASE_NAME"; // Coronary Artery Disease
	public const string IllnessDefinitionCorArteryDiseaseDesc = "ILLNESS_DEF_COR_ARTERY_DISEASE_DESC";
	public const string IllnessDefinitionPulmFibrosisName = "ILLNESS_DEF_PULM_FIBROSIS_NAME"; // Pulmonary Fibrosis
	public const string IllnessDefinitionPulmFibrosisDesc = "ILLNESS_DEF_PULM_FIBROSIS_DESC";
	public const string IllnessDefinitionKeloidScarName = "ILLNESS_DEF_KELOID_SCAR_NAME"; // Keloid Scar
	public const string IllnessDefinitionKeloidScarDesc = "ILLNESS_DEF_KELOID_SCAR_DESC";
	public const string IllnessDefinitionThrombusName = "ILLNESS_DEF_THROMBUS_NAME"; // Thrombus
	public const string IllnessDefinitionThrombusDesc = "ILLNESS_DEF_THROMBUS_DESC";

	// Special illness names
	public const string IllnessDefinitionSpecialWhoopingcoughName = "ILLNESS_DEF_SPECIAL_WHOOPINGCOUGH_NAME";
	/// <summary>
	/// Special illnesses have only a NAME key. Every value inserts SPECIAL_ after ILLNESS_DEF_, so
	/// ILLNESS_DEF_SPECIAL_FLU_NAME and ILLNESS_DEF_FLU_NAME above are different entries. Each can
	/// carry its own translation.
	/// </summary>
	public const string IllnessDefinitionSpecialFluName = "ILLNESS_DEF_SPECIAL_FLU_NAME";
	public const string IllnessDefinitionSpecialTuberculosisName = "ILLNESS_DEF_SPECIAL_TUBERCULOSIS_NAME";
	public const string IllnessDefinitionSpecialAlergyName = "ILLNESS_DEF_SPECIAL_ALERGY_NAME";
	public const string IllnessDefinitionSpecialAnemiaName = "ILLNESS_DEF_SPECIAL_ANEMIA_NAME";
	public const string IllnessDefinitionSpecialMalariaName = "ILLNESS_DEF_SPECIAL_MALARIA_NAME";
	public const string IllnessDefinitionSpecialAcidrefluxName = "ILLNESS_DEF_SPECIAL_ACIDREFLUX_NAME";
	public const string IllnessDefinitionSpecialBronchitisName = "ILLNESS_DEF_SPECIAL_BRONCHITIS_NAME";
	public const string IllnessDefinitionSpecialAnginaName = "ILLNESS_DEF_SPECIAL_ANGINA_NAME";
	public const string IllnessDefinitionSpecialHepatitisName = "ILLNESS_DEF_SPECIAL_HEPATITIS_NAME";
	public const string IllnessDefinitionSpecialMeningitisName = "ILLNESS_DEF_SPECIAL_MENINGITIS_NAME";
	public const string IllnessDefinitionSpecialYellowfeverName = "ILLNESS_DEF_SPECIAL_YELLOWFEVER_NAME";
	public const string IllnessDefinitionSpecialHypertensionName = "ILLNESS_DEF_SPECIAL_HYPERTENSION_NAME";
	public const string IllnessDefinitionSpecialMononucleosisName = "ILLNESS_DEF_SPECIAL_MONONUCLEOSIS_NAME";
	public const string IllnessDefinitionSpecialLaryngitisName = "ILLNESS_DEF_SPECIAL_LARYNGITIS_NAME";
	public const string IllnessDefinitionSpecialPneumoniaName = "ILLNESS_DEF_SPECIAL_PNEUMONIA_NAME";
	public const string IllnessDefinitionSpecialAnxietyName = "ILLNESS_DEF_SPECIAL_ANXIETY_NAME";
	public const string IllnessDefinitionSpecialNeurocysticercosisName = "ILLNESS_DEF_SPECIAL_NEUROCYSTICERCOSIS_NAME";
	public const string IllnessDefinitionSpecialEchovirusName = "ILLNESS_DEF_SPECIAL_ECHOVIRUS_NAME";
	public const string IllnessDefinitionSpecialAntraxName = "ILLNESS_DEF_SPECIAL_ANTRAX_NAME";
	public const string IllnessDefinitionSpecialHeartfailureName = "ILLNESS_DEF_SPECIAL_HEARTFAILURE_NAME";
	public const string IllnessDefinitionSpecialToxoplasmosisName = "ILLNESS_DEF_SPECIAL_TOXOPLASMOSIS_NAME";
	public const string IllnessDefinitionSpecialSerotoninName = "ILLNESS_DEF_SPECIAL_SEROTONIN_NAME";
	public const string IllnessDefinitionSpecialBrucellosisName = "ILLNESS_DEF_SPECIAL_BRUCELLOSIS_NAME";
	public const string IllnessDefinitionSpecialBubonicplagueName = "ILLNESS_DEF_SPECIAL_BUBONICPLAGUE_NAME";
	public const string IllnessDefinitionSpecialCoeliacName = "ILLNESS_DEF_SPECIAL_COELIAC_NAME";
	public const string IllnessDefinitionSpecialTakayasusName = "ILLNESS_DEF_SPECIAL_TAKAYASUS_NAME";
	public const string IllnessDefinitionSpecialHistoplasmosisName = "ILLNESS_DEF_SPECIAL_HISTOPLASMOSIS_NAME";
	public const string IllnessDefinitionSpecialErgotismName = "ILLNESS_DEF_SPECIAL_ERGOTISM_NAME";
	public const string IllnessDefinitionSpecialMycoplasmaName = "ILLNESS_DEF_SPECIAL_MYCOPLASMA_NAME";
	public const string IllnessDefinitionSpecialHeatstrokeName = "ILLNESS_DEF_SPECIAL_HEATSTROKE_NAME";
	public const string IllnessDefinitionSpecialMeaslesName = "ILLNESS_DEF_SPECIAL_MEASLES_NAME";
	public const string IllnessDefinitionSpecialNephroptosisName = "ILLNESS_DEF_SPECIAL_NEPHROPTOSIS_NAME";
	public const string IllnessDefinitionSpecialChagasName = "ILLNESS_DEF_SPECIAL_CHAGAS_NAME";
	public const string IllnessDefinitionSpecialAirembolismName = "ILLNESS_DEF_SPECIAL_AIREMBOLISM_NAME";
	public const string IllnessDefinitionSpecialMelioidosisName = "ILLNESS_DEF_SPECIAL_MELIOIDOSIS_NAME";
	public const string IllnessDefinitionSpecialSporotrichosisName = "ILLNESS_DEF_SPECIAL_SPOROTRICHOSIS_NAME";
	public const string IllnessDefinitionSpecialSarcoidosisName = "ILLNESS_DEF_SPECIAL_SARCOIDOSIS_NAME";
	public const string IllnessDefinitionSpecialBlastomycosisName = "ILLNESS_DEF_SPECIAL_BLASTOMYCOSIS_NAME";
	public const string IllnessDefinitionSpecialChronsdiseaseName = "ILLNESS_DEF_SPECIAL_CHRONSDISEASE_NAME";
	public const string IllnessDefinitionSpecialEntamoebaName = "ILLNESS_DEF_SPECIAL_ENTAMOEBA_NAME";
	public const string IllnessDefinitionSpecialDiphtheriaName = "ILLNESS_DEF_SPECIAL_DIPHTHERIA_NAME";
	public const string IllnessDefinitionSpecialMucormycosisName = "ILLNESS_DEF_SPECIAL_MUCORMYCOSIS_NAME";
	public const string IllnessDefinitionSpecialTyphusName = "ILLNESS_DEF_SPECIAL_TYPHUS_NAME";

	// Symptom Definition keys
	// For treating the above illness names
	public const string SymptomDefinitionRunnynoseName = "SYMPTOM_DEF_RUNNYNOSE_NAME"; // Runny nose
	/// <summary>
	/// Symptom keys have only a NAME form, under SYMPTOM_DEF_. Their English wording sits in the
	/// notes. The TREATMENT_DEF_ keys further down reuse most of these symptom words, some in
	/// shortened form.
	/// </summary>
	public const string SymptomDefinitionVomitingName = "SYMPTOM_DEF_VOMITING_NAME"; // Vomiting
	public const string SymptomDefinitionFatigueName = "SYMPTOM_DEF_FATIGUE_NAME"; // Fatigue
	public const string SymptomDefinitionHeadacheName = "SYMPTOM_DEF_HEADACHE_NAME"; // Headache
	public const string SymptomDefinitionMusclepainName = "SYMPTOM_DEF_MUSCLEPAIN_NAME"; // Muscle pain
	public const string SymptomDefinitionNauseaName = "SYMPTOM_DEF_NAUSEA_NAME"; // Nausea
	public const string SymptomDefinitionSkinrashName = "SYMPTOM_DEF_SKINRASH_NAME"; // Skin rash
	public const string SymptomDefinitionFeverName = "SYMPTOM_DEF_FEVER_NAME"; // Fever
	public const string SymptomDefinitionChillsName = "SYMPTOM_DEF_CHILLS_NAME"; // Chills
	public const string SymptomDefinitionSweatingName = "SYMPTOM_DEF_SWEATING_NAME"; // Sweating
	public const string SymptomDefinitionVirusName = "SYMPTOM_DEF_VIRUS_NAME"; // Viral infection
	public const string SymptomDefinitionBacteriaName = "SYMPTOM_DEF_BACTERIA_NAME"; // Bacterial infection
	public const string SymptomDefinitionIrondeficiencyName = "SYMPTOM_DEF_IRONDEFICIENCY_NAME"; // Iron deficiency
	public const string SymptomDefinitionParasiteName = "SYMPTOM_DEF_PARASITE_NAME"; // Parasite
	public const string SymptomDefinitionFungalinfectionName = "SYMPTOM_DEF_FUNGALINFECTION_NAME"; // Fungal infection
	public const string SymptomDefinitionHighbloodpressureName = "SYMPTOM_DEF_HIGHBLOODPRESSURE_NAME"; // High blood pressure
	public const string SymptomDefinitionCoughName = "SYMPTOM_DEF_COUGH_NAME"; // Cough
	public const string SymptomDefinitionSwollenglandsName = "SYMPTOM_DEF_SWOLLENGLANDS_NAME"; // Swollen glands
	public const string SymptomDefinitionSorethroatName = "SYMPTOM_DEF_SORETHROAT_NAME"; // Sore throat
	public const string SymptomDefinitionDifficultyswallowingName = "SYMPTOM_DEF_DIFFICULTYSWALLOWING_NAME"; // Difficulty swallowing
	public const string SymptomDefinitionHoarsenessName = "SYMPTOM_DEF_HOARSENESS_NAME"; // Hoarseness of voice
	public const string SymptomDefinitionRapidheartbeatName = "SYMPTOM_DEF_RAPIDHEARTBEAT_NAME"; // Rapid heartbeat
	public const string SymptomDefinitionChesttightnessName = "SYMPTOM_DEF_CHESTTIGHTNESS_NAME"; // Chest tightness
	public const string SymptomDefinitionIrregularheartbeatName = "SYMPTOM_DEF_IRREGULARHEARTBEAT_NAME"; // Irregular heartbeat
	public const string SymptomDefinitionShortnessofbreathName = "SYMPTOM_DEF_SHORTNESSOFBREATH_NAME"; // Shortness of breath
	public const string SymptomDefinitionDifficultybreathingName = "SYMPTOM_DEF_DIFFICULTYBREATHING_NAME"; // Difficulty breathing
	public const string SymptomDefinitionWheezingName = "SYMPTOM_DEF_WHEEZING_NAME"; // Wheezing
	public const string SymptomDefinitionChestpainName = "SYMPTOM_DEF_CHESTPAIN_NAME"; // Chest pain
	public const string SymptomDefinitionThroatcloudName = "SYMPTOM_DEF_THROATCLOUD_NAME"; // Throat clouded
	public const string SymptomDefinitionChestcloudName = "SYMPTOM_DEF_CHESTCLOUD_NAME"; // Chest clouded
	public const string SymptomDefinitionAbdomencloudName = "SYMPTOM_DEF_ABDOMENCLOUD_NAME"; // Abdomen clouded
	public const string SymptomDefinitionAbdominalpainName = "SYMPTOM_DEF_ABDOMINALPAIN_NAME"; // Abdominal pain
	public const string SymptomDefinitionDiarrheaName = "SYMPTOM_DEF_DIARRHEA_NAME"; // Diarrhea
	public const string SymptomDefinitionLossofappetiteName = "SYMPTOM_DEF_LOSSOFAPPETITE_NAME"; // Loss of appetite
	public const string SymptomDefinitionDizzinessName = "SYMPTOM_DEF_DIZZINESS_NAME"; // Dizziness
	public const string SymptomDefinitionPanicName = "SYMPTOM_DEF_PANIC_NAME"; // Panic attacks
	public const string SymptomDefinitionConfusionName = "SYMPTOM_DEF_CONFUSION_NAME"; // Confusion
	/// <summary>
	/// The value is spelled RESTLESSNES with this spelling. Both the member name and the
	/// translation entry must keep it for the lookup to match.
	/// </summary>
	public const string SymptomDefinitionRestlessnesName = "SYMPTOM_DEF_RESTLESSNES_NAME"; // Restlessness
	public const string SymptomDefinitionFebrileseizureName = "SYMPTOM_DEF_FEBRILESEIZURE_NAME"; // Febrile seizure
	public const string SymptomDefinitionHypothermiaName = "SYMPTOM_DEF_HYPOTHERMIA_NAME"; // Hypothermia


	// Quest Definition keys
	public const string QuestDefinitionTutorialquestName = "QUEST_DEF_TUTORIALQUEST_NAME"; // Tutorial Quest
	/// <summary>
	/// Quest definitions come in NAME and DESC pairs under QUEST_DEF_. Most end in _TUTQUEST_NAME
	/// or _TUTQUEST_DESC, the first pair uses TUTORIALQUEST, and CURE_SPECIAL and CURE_VIP put an
	/// underscore inside the quest word. Copy the exact value of a neighbour when adding one.
	/// </summary>
	public const string QuestDefinitionTutorialquestDesc = "QUEST_DEF_TUTORIALQUEST_DESC"; // Make sure to follow the arrows
	public const string QuestDefinitionHirenurseTutquestName = "QUEST_DEF_HIRENURSE_TUTQUEST_NAME"; // Hire your first nurse
	public const string QuestDefinitionHirenurseTutquestDesc = "QUEST_DEF_HIRENURSE_TUTQUEST_DESC"; // Nursing staff
	public const string QuestDefinitionCurepatientTutquestName = "QUEST_DEF_CUREPATIENT_TUTQUEST_NAME"; // Healed the sick
	public const string QuestDefinitionCurepatientTutquestDesc = "QUEST_DEF_CUREPATIENT_TUTQUEST_DESC"; // Helped a patient back to health
	public const string QuestDefinitionReceptionTutquestName = "QUEST_DEF_RECEPTION_TUTQUEST_NAME"; // Structure a hospital
	public const string QuestDefinitionReceptionTutquestDesc = "QUEST_DEF_RECEPTION_TUTQUEST_DESC"; // Build a reception
	public const string QuestDefinitionBuildlabTutquestName = "QUEST_DEF_BUILDLAB_TUTQUEST_NAME"; // Lab Work
	public const string QuestDefinitionBuildlabTutquestDesc = "QUEST_DEF_BUILDLAB_TUTQUEST_DESC"; // Build a lab room
	public const string QuestDefinitionBuildtreatmentTutquestName = "QUEST_DEF_BUILDTREATMENT_TUTQUEST_NAME"; // Almost a Doctor
	public const string QuestDefinitionBuildtreatmentTutquestDesc = "QUEST_DEF_BUILDTREATMENT_TUTQUEST_DESC"; // Build a treatment room
	public const string QuestDefinitionCure10fluTutquestName = "QUEST_DEF_CURE10FLU_TUTQUEST_NAME"; // Cured to Better
	/// <summary>
	/// The number 10 in CURE10FLU is part of the identifier string. The count a player sees comes
	/// from the translated text, not from the key.
	/// </summary>
	public const string QuestDefinitionCure10fluTutquestDesc = "QUEST_DEF_CURE10FLU_TUTQUEST_DESC"; // Complete 10 treatments
	public const string QuestDefinitionCure5specialTutquestName = "QUEST_DEF_CURE5SPECIAL_TUTQUEST_NAME"; // Diagnose the Rare
	public const string QuestDefinitionCure5specialTutquestDesc = "QUEST_DEF_CURE5SPECIAL_TUTQUEST_DESC"; // Successfully cure 5 suspected special illnesses
	public const string QuestDefinitionSenditemsTutquestName = "QUEST_DEF_SENDITEMS_TUTQUEST_NAME"; // Sharing is Caring
	/// <summary>
	/// Notes marked (x) are texts with a count slot. A key can still embed a fixed number, as
	/// PLACE3POTTEDPLANTS and PLACE2LARGEPLANTS do, while its note uses (x). The digits in those
	/// keys are part of the identifier, not the figure shown.
	/// </summary>
	public const string QuestDefinitionSenditemsTutquestDesc = "QUEST_DEF_SENDITEMS_TUTQUEST_DESC"; // Send (x) items
	public const string QuestDefinitionBuildxrayTutquestName = "QUEST_DEF_BUILDXRAY_TUTQUEST_NAME"; // Better Diagnostics
	public const string QuestDefinitionBuildxrayTutquestDesc = "QUEST_DEF_BUILDXRAY_TUTQUEST_DESC"; // Build an X-Ray Room
	public const string QuestDefinitionBuildstaffroomTutquestName = "QUEST_DEF_BUILDSTAFFROOM_TUTQUEST_NAME"; // Happy Hospital Workers!
	public const string QuestDefinitionBuildstaffroomTutquestDesc = "QUEST_DEF_BUILDSTAFFROOM_TUTQUEST_DESC"; // Build a staff room
	public const string QuestDefinitionBuildpharmacyTutquestName = "QUEST_DEF_BUILDPHARMACY_TUTQUEST_NAME"; // Doctor's Prescription
	public const string QuestDefinitionBuildpharmacyTutquestDesc = "QUEST_DEF_BUILDPHARMACY_TUTQUEST_DESC"; // Build a pharmacy room
	public const string QuestDefinitionBuilddoublegpTutquestName = "QUEST_DEF_BUILDDOUBLEGP_TUTQUEST_NAME"; // More Doctors More Treatment!
	public const string QuestDefinitionBuilddoublegpTutquestDesc = "QUEST_DEF_BUILDDOUBLEGP_TUTQUEST_DESC"; // Purchase 2 GP rooms
	public const string QuestDefinitionBuilddoublereceptionTutquestName = "QUEST_DEF_BUILDDOUBLERECEPTION_TUTQUEST_NAME"; // Need More Data!
	public const string QuestDefinitionBuilddoublereceptionTutquestDesc = "QUEST_DEF_BUILDDOUBLERECEPTION_TUTQUEST_DESC"; // Build 2 more reception rooms
	public const string QuestDefinitionBuildhandyTutquestName = "QUEST_DEF_BUILDHANDY_TUTQUEST_NAME"; // Hospital Janitor
	public const string QuestDefinitionBuildhandyTutquestDesc = "QUEST_DEF_BUILDHANDY_TUTQUEST_DESC"; // Build a handyman room to clean
	public const string QuestDefinitionPlace2benchesTutquestName = "QUEST_DEF_PLACE2BENCHES_TUTQUEST_NAME"; // Waiting Room Setup
	public const string QuestDefinitionPlace2benchesTutquestDesc = "QUEST_DEF_PLACE2BENCHES_TUTQUEST_DESC"; // Place 2 benches in the hall.
	public const string QuestDefinitionPlace3pottedplantsTutquestName = "QUEST_DEF_PLACE3POTTEDPLANTS_TUTQUEST_NAME"; // Cheerful Surroundings
	public const string QuestDefinitionPlace3pottedplantsTutquestDesc = "QUEST_DEF_PLACE3POTTEDPLANTS_TUTQUEST_DESC"; // Place (x) small plants in your hospital.
	public const string QuestDefinitionPlace2largeplantsTutquestName = "QUEST_DEF_PLACE2LARGEPLANTS_TUTQUEST_NAME"; // Let Your Plants Grow!
	public const string QuestDefinitionPlace2largeplantsTutquestDesc = "QUEST_DEF_PLACE2LARGEPLANTS_TUTQUEST_DESC"; // Place (x) large plants.
	public const string QuestDefinitionReach10repTutquestName = "QUEST_DEF_REACH10REP_TUTQUEST_NAME"; // Building Reputation
	public const string QuestDefinitionReach10repTutquestDesc = "QUEST_DEF_REACH10REP_TUTQUEST_DESC"; // Reach a rep level of 10
	public const string QuestDefinitionReach15repTutquestName = "QUEST_DEF_REACH15REP_TUTQUEST_NAME"; // Make a Name
	public const string QuestDefinitionReach15repTutquestDesc = "QUEST_DEF_REACH15REP_TUTQUEST_DESC"; // Reach a rep level 15
	public const string QuestDefinitionReplacedoctorTutquestName = "QUEST_DEF_REPLACEDOCTOR_TUTQUEST_NAME"; // Specialize in General Practice
	public const string QuestDefinitionReplacedoctorTutquestDesc = "QUEST_DEF_REPLACEDOCTOR_TUTQUEST_DESC"; // Replace your first doctor
	public const string QuestDefinitionUpgraderoomTutquestName = "QUEST_DEF_UPGRADEROOM_TUTQUEST_NAME"; // Better Care
	public const string QuestDefinitionUpgraderoomTutquestDesc = "QUEST_DEF_UPGRADEROOM_TUTQUEST_DESC"; // Upgrade a room.
	public const string QuestDefinitionUnlockregionTutquestName = "QUEST_DEF_UNLOCKREGION_TUTQUEST_NAME"; // Growing Your Hospital
	public const string QuestDefinitionUnlockregionTutquestDesc = "QUEST_DEF_UNLOCKREGION_TUTQUEST_DESC"; // Unlock a new area of the hospital.
	public const string QuestDefinitionBuildtoiletTutquestName = "QUEST_DEF_BUILDTOILET_TUTQUEST_NAME"; // Nature Caller!
	public const string QuestDefinitionBuildtoiletTutquestDesc = "QUEST_DEF_BUILDTOILET_TUTQUEST_DESC"; // Build a toilet room
	public const string QuestDefinitionApplyboosterTutquestName = "QUEST_DEF_APPLYBOOSTER_TUTQUEST_NAME"; // Branch out into Visionary Medicine
	public const string QuestDefinitionApplyboosterTutquestDesc = "QUEST_DEF_APPLYBOOSTER_TUTQUEST_DESC"; // Apply a Booster chosen by your patients
	public const string QuestDefinitionCureSpecialTutquestName = "QUEST_DEF_CURE_SPECIAL_TUTQUEST_NAME"; // Curing Special Patients
	public const string QuestDefinitionCureSpecialTutquestDesc = "QUEST_DEF_CURE_SPECIAL_TUTQUEST_DESC"; // Cure (x) Special patients
	public const string QuestDefinitionCureVipTutquestName = "QUEST_DEF_CURE_VIP_TUTQUEST_NAME"; // Curing VIPs!
	public const string QuestDefinitionCureVipTutquestDesc = "QUEST_DEF_CURE_VIP_TUTQUEST_DESC"; // Cure (x) VIP patients
	/// <summary>
	/// This research quest key ends in _DESC. Its note shows two slots, a count (x) and an illness
	/// (name).
	/// </summary>
	public const string QuestDefinitionResearchCureTutquestDesc = "QUEST_DEF_RESEARCH_CURE_TUTQUEST_DESC"; // Cure (x) patients suffering from (name)

	// Quest goals
	public const string QuestGoalHireStaffText = "QUEST_GOAL_HIRE_STAFF_TEXT";
	/// <summary>
	/// Each goal kind has one _TEXT key under QUEST_GOAL_. Several come as neighbouring variants of
	/// the same goal: PLACE_PROP and PLACE_PROP_TOTAL, REPUTATION and REPUTATION_INCREASE,
	/// RESEARCH_CURE and RESEARCH_CURE_LEVEL, TOTAL_CURERATE and ILLNESS_CURERATE. GIVE_ITEMS and
	/// GIVE_ITEMS_TO_PATIENTS are two separate entries.
	/// </summary>
	public const string QuestGoalCureAllPatientsText = "QUEST_GOAL_CURE_ALL_PATIENTS_TEXT";
	public const string QuestGoalCureIllnessPatientsText = "QUEST_GOAL_CURE_ILLNESS_PATIENTS_TEXT";
	public const string QuestGoalCureSpecialPatientsText = "QUEST_GOAL_CURE_SPECIAL_PATIENTS_TEXT";
	public const string QuestGoalCureVipPatientsText = "QUEST_GOAL_CURE_VIP_PATIENTS_TEXT";
	public const string QuestGoalGiveItemsToPatientsText = "QUEST_GOAL_GIVE_ITEMS_TO_PATIENTS_TEXT";
	public const string QuestGoalPlacePropText = "QUEST_GOAL_PLACE_PROP_TEXT";
	public const string QuestGoalPlacePropTotalText = "QUEST_GOAL_PLACE_PROP_TOTAL_TEXT";
	public const string QuestGoalConstructRoomText = "QUEST_GOAL_CONSTRUCT_ROOM_TEXT";
	public const string QuestGoalPurchaseBlocksText = "QUEST_GOAL_PURCHASE_BLOCKS_TEXT";
	public const string QuestGoalReputationText = "QUEST_GOAL_REPUTATION_TEXT";
	public const string QuestGoalReputationIncreaseText = "QUEST_GOAL_REPUTATION_INCREASE_TEXT";
	public const string QuestGoalUpgradeRoomsText = "QUEST_GOAL_UPGRADE_ROOMS_TEXT";
	public const string QuestGoalBoostPatientsText = "QUEST_GOAL_BOOST_PATIENTS_TEXT";
	public const string QuestGoalEquipStaffText = "QUEST_GOAL_EQUIP_STAFF_TEXT";
	public const string QuestGoalTotalCurerateText = "QUEST_GOAL_TOTAL_CURERATE_TEXT";
	public const string QuestGoalIllnessCurerateText = "QUEST_GOAL_ILLNESS_CURERATE_TEXT";
	public const string QuestGoalResearchCureText = "QUEST_GOAL_RESEARCH_CURE_TEXT";
	public const string QuestGoalResearchCureLevelText = "QUEST_GOAL_RESEARCH_CURE_LEVEL_TEXT";
	public const string QuestGoalGiveItemsText = "QUEST_GOAL_GIVE_ITEMS_TEXT";
	public const string QuestGoalDiagnoseText = "QUEST_GOAL_DIAGNOSE_TEXT";

	// NPC Thought Bubble dialog about surroundings and other things
	public const string ThoughtPatientNobenchText = "THOUGHT_PATIENT_NOBENCH_TEXT";
	/// <summary>
	/// Thoughts come in PATIENT and ADVISOR pairs for the same situation, such as
	/// THOUGHT_PATIENT_NOBENCH_TEXT and THOUGHT_ADVISOR_NOBENCH_TEXT. Within a pair, the values
	/// differ only in the second word. Keep new situations paired in the same way.
	/// </summary>
	public const string ThoughtAdvisorNobenchText = "THOUGHT_ADVISOR_NOBENCH_TEXT";
	public const string ThoughtPatientBadseatingText = "THOUGHT_PATIENT_BADSEATING_TEXT";
	public const string ThoughtAdvisorBadseatingText = "THOUGHT_ADVISOR_BADSEATING_TEXT";
	public const string ThoughtPatientDrinkText = "THOUGHT_PATIENT_DRINK_TEXT";
	public const string ThoughtAdvisorDrinkText = "THOUGHT_ADVISOR_DRINK_TEXT";
	public const string ThoughtPatientNodrinkText = "THOUGHT_PATIENT_NODRINK_TEXT";
	public const string ThoughtAdvisorNodrinkText = "THOUGHT_ADVISOR_NODRINK_TEXT";
	public const string ThoughtPatientCoffeeText = "THOUGHT_PATIENT_COFFEE_TEXT";
	public const string ThoughtAdvisorCoffeeText = "THOUGHT_ADVISOR_COFFEE_TEXT";
	public const string ThoughtPatientNocoffeeText = "THOUGHT_PATIENT_NOCOFFEE_TEXT";
	public const string ThoughtAdvisorNocoffeeText = "THOUGHT_ADVISOR_NOCOFFEE_TEXT";
	public const string ThoughtPatientSnacksText = "THOUGHT_PATIENT_SNACKS_TEXT";
	public const string ThoughtAdvisorSnacksText = "THOUGHT_ADVISOR_SNACKS_TEXT";
	public const string ThoughtPatientNosnacksText = "THOUGHT_PATIENT_NOSNACKS_TEXT";
	public const string ThoughtAdvisorNosnacksText = "THOUGHT_ADVISOR_NOSNACKS_TEXT";
	public const string ThoughtPatientCafeText = "THOUGHT_PATIENT_CAFE_TEXT";
	public const string ThoughtAdvisorCafeText = "THOUGHT_ADVISOR_CAFE_TEXT";
	public const string ThoughtPatientNocafeText = "THOUGHT_PATIENT_NOCAFE_TEXT";
	public const string ThoughtAdvisorNocafeText = "THOUGHT_ADVISOR_NOCAFE_TEXT";
	public const string ThoughtPatientKindplayerText = "THOUGHT_PATIENT_KINDPLAYER_TEXT";
	public const string ThoughtAdvisorKindplayerText = "THOUGHT_ADVISOR_KINDPLAYER_TEXT";
	public const string ThoughtPatientLongqueueText = "THOUGHT_PATIENT_LONGQUEUE_TEXT";
	public const string ThoughtAdvisorLongqueueText = "THOUGHT_ADVISOR_LONGQUEUE_TEXT";
	public const string ThoughtPatientToiletText = "THOUGHT_PATIENT_TOILET_TEXT";
	public const string ThoughtAdvisorToiletText = "THOUGHT_ADVISOR_TOILET_TEXT";
	public const string ThoughtPatientNotoiletText = "THOUGHT_PATIENT_NOTOILET_TEXT";
	public const string ThoughtAdvisorNotoiletText = "THOUGHT_ADVISOR_NOTOILET_TEXT";
	public const string ThoughtPatientFilthyfloorText = "THOUGHT_PATIENT_FILTHYFLOOR_TEXT";
	public const string ThoughtAdvisorFilthyfloorText = "THOUGHT_ADVISOR_FILTHYFLOOR_TEXT";
	public const string ThoughtPatientBeautifulhospitalText = "THOUGHT_PATIENT_BEAUTIFULHOSPITAL_TEXT";
	public const string ThoughtAdvisorBeautifulhospitalText = "THOUGHT_ADVISOR_BEAUTIFULHOSPITAL_TEXT";
	public const string ThoughtPatientUglyhospitalText = "THOUGHT_PATIENT_UGLYHOSPITAL_TEXT";
	public const string ThoughtAdvisorUglyhospitalText = "THOUGHT_ADVISOR_UGLYHOSPITAL_TEXT";
	public const string ThoughtPatientNicedoctorText = "THOUGHT_PATIENT_NICEDOCTOR_TEXT";
	public const string ThoughtAdvisorNicedoctorText = "THOUGHT_ADVISOR_NICEDOCTOR_TEXT";
	public const string ThoughtPatientUnkinddoctorText = "THOUGHT_PATIENT_UNKINDDOCTOR_TEXT";
	public const string ThoughtAdvisorUnkinddoctorText = "THOUGHT_ADVISOR_UNKINDDOCTOR_TEXT";
	public const string ThoughtPatientBaddoctorText = "THOUGHT_PATIENT_BADDOCTOR_TEXT";
	public const string ThoughtAdvisorBaddoctorText = "THOUGHT_ADVISOR_BADDOCTOR_TEXT";
	public const string ThoughtPatientWrongspecialillnessText = "THOUGHT_PATIENT_WRONGSPECIALILLNESS_TEXT";
	public const string ThoughtAdvisorWrongspecialillnessText = "THOUGHT_ADVISOR_WRONGSPECIALILLNESS_TEXT";
	public const string ThoughtPatientLongqueueforfoodText = "THOUGHT_PATIENT_LONGQUEUEFORFOOD_TEXT";
	public const string ThoughtAdvisorLongqueueforfoodText = "THOUGHT_ADVISOR_LONGQUEUEFORFOOD_TEXT";
	public const string ThoughtPatientLongqueuefortoiletText = "THOUGHT_PATIENT_LONGQUEUEFORTOILET_TEXT";
	public const string ThoughtAdvisorLongqueuefortoiletText = "THOUGHT_ADVISOR_LONGQUEUEFORTOILET_TEXT";
	public const string ThoughtPatientLongqueueformedicalText = "THOUGHT_PATIENT_LONGQUEUEFORMEDICAL_TEXT";
	public const string ThoughtAdvisorLongqueueformedicalText = "THOUGHT_ADVISOR_LONGQUEUEFORMEDICAL_TEXT";
	/// <summary>
	/// The three GOINGTO keys exist only in a patient form, and the bin key below only in an
	/// advisor form. Code that builds a pair of keys for a situation cannot assume both sides exist
	/// for every one of them.
	/// </summary>
	public const string ThoughtPatientGoingtotoiletText = "THOUGHT_PATIENT_GOINGTOTOILET_TEXT";
	public const string ThoughtPatientGoingtocafeText = "THOUGHT_PATIENT_GOINGTOCAFE_TEXT";
	public const string ThoughtPatientGoingtovendingText = "THOUGHT_PATIENT_GOINGTOVENDING_TEXT";
	public const string ThoughtAdvisorBinunreachableText = "THOUGHT_ADVISOR_BINUNREACHABLE_TEXT";

	// NPC CHATTER FOR PATIENTS
	public const string PatientCommentRandom01 = "PATIENT_COMMENT_RANDOM_01";
	/// <summary>
	/// Numbered chatter variants use two-digit suffixes starting at 01. There are ten random lines;
	/// three each for common cold, flu, no toilet and no cafe; four each for no bench, filthy floor
	/// and no drink; and two for long queue. As separate constants they have no list order, so
	/// picking one at random requires the caller to gather them.
	/// </summary>
	public const string PatientCommentRandom02 = "PATIENT_COMMENT_RANDOM_02";
	public const string PatientCommentRandom03 = "PATIENT_COMMENT_RANDOM_03";
	public const string PatientCommentRandom04 = "PATIENT_COMMENT_RANDOM_04";
	public const string PatientCommentRandom05 = "PATIENT_COMMENT_RANDOM_05";
	public const string PatientCommentRandom06 = "PATIENT_COMMENT_RANDOM_06";
	public const string PatientCommentRandom07 = "PATIENT_COMMENT_RANDOM_07";
	public const string PatientCommentRandom08 = "PATIENT_COMMENT_RANDOM_08";
	public const string PatientCommentRandom09 = "PATIENT_COMMENT_RANDOM_09";
	public const string PatientCommentRandom10 = "PATIENT_COMMENT_RANDOM_10";
	public const string PatientCommentCommoncold01 = "PATIENT_COMMENT_COMMONCOLD_01";
	public const string PatientCommentCommoncold02 = "PATIENT_COMMENT_COMMONCOLD_02";
	public const string PatientCommentCommoncold03 = "PATIENT_COMMENT_COMMONCOLD_03";
	public const string PatientCommentFlu01 = "PATIENT_COMMENT_FLU_01";
	public const string PatientCommentFlu02 = "PATIENT_COMMENT_FLU_02";
	public const string PatientCommentFlu03 = "PATIENT_COMMENT_FLU_03";
	public const string PatientCommentNobench01 = "PATIENT_COMMENT_NOBENCH_01";
	public const string PatientCommentNobench02 = "PATIENT_COMMENT_NOBENCH_02";
	public const string PatientCommentNobench03 = "PATIENT_COMMENT_NOBENCH_03";
	public const string PatientCommentNobench04 = "PATIENT_COMMENT_NOBENCH_04";
	public const string PatientCommentFilthyfloor01 = "PATIENT_COMMENT_FILTHYFLOOR_01";
	public const string PatientCommentFilthyfloor02 = "PATIENT_COMMENT_FILTHYFLOOR_02";
	public const string PatientCommentFilthyfloor03 = "PATIENT_COMMENT_FILTHYFLOOR_03";
	public const string PatientCommentFilthyfloor04 = "PATIENT_COMMENT_FILTHYFLOOR_04";
	public const string PatientCommentNodrink01 = "PATIENT_COMMENT_NODRINK_01";
	public const string PatientCommentNodrink02 = "PATIENT_COMMENT_NODRINK_02";
	public const string PatientCommentNodrink03 = "PATIENT_COMMENT_NODRINK_03";
	public const string PatientCommentNodrink04 = "PATIENT_COMMENT_NODRINK_04";
	public const string PatientCommentNotoilet01 = "PATIENT_COMMENT_NOTOILET_01";
	public const string PatientCommentNotoilet02 = "PATIENT_COMMENT_NOTOILET_02";
	public const string PatientCommentNotoilet03 = "PATIENT_COMMENT_NOTOILET_03";
	public const string PatientCommentNocafe01 = "PATIENT_COMMENT_NOCAFE_01";
	public const string PatientCommentNocafe02 = "PATIENT_COMMENT_NOCAFE_02";
	public const string PatientCommentNocafe03 = "PATIENT_COMMENT_NOCAFE_03";
	public const string PatientCommentLongqueue01 = "PATIENT_COMMENT_LONGQUEUE_01";
	public const string PatientCommentLongqueue02 = "PATIENT_COMMENT_LONGQUEUE_02";

	// Hospital alerts keys, used in Hospital Alerts window
	// Replace X with proper info, see below example for details
	public const string HospitalAlertsAmbulanceName = "HOSPITAL_ALERTS_AMBULANCE_NAME";
	/// <summary>
	/// Each alert has a NAME and a DESC key under HOSPITAL_ALERTS_. Unhappy staff, patient died,
	/// low beauty, rename hospital and paint shop add a third key ending in _ADVISOR. An alert kind
	/// therefore has either two or three entries.
	/// </summary>
	public const string HospitalAlertsAmbulanceDesc = "HOSPITAL_ALERTS_AMBULANCE_DESC";
	// Replace X with replacement name for given staff member, replace Y with his/her happiness
	public const string HospitalAlertsUnhappystaffName = "HOSPITAL_ALERTS_UNHAPPYSTAFF_NAME";
	public const string HospitalAlertsUnhappystaffDesc = "HOSPITAL_ALERTS_UNHAPPYSTAFF_DESC";
	public const string HospitalAlertsUnhappystaffAdvisor = "HOSPITAL_ALERTS_UNHAPPYSTAFF_ADVISOR";
	// Replace X with name of replacement warehouse upgrade
	public const string HospitalAlertsWarehousefullName = "HOSPITAL_ALERTS_WAREHOUSEFULL_NAME";
	public const string HospitalAlertsWarehousefullDesc = "HOSPITAL_ALERTS_WAREHOUSEFULL_DESC";
	// Replace X with patient name, Y with current blockreason or admission status
	public const string HospitalAlertsPatientdiedName = "HOSPITAL_ALERTS_PATIENTDIED_NAME";
	public const string HospitalAlertsPatientdiedDesc = "HOSPITAL_ALERTS_PATIENTDIED_DESC";
	public const string HospitalAlertsPatientdiedAdvisor = "HOSPITAL_ALERTS_PATIENTDIED_ADVISOR";
	// Replace X with title and region coordinates of newly unlocked area
	public const string HospitalAlertsResearchUnlockedName = "HOSPITAL_ALERTS_RESEARCH_UNLOCKED_NAME";
	/// <summary>
	/// The research and helicopter unlock alerts share the _UNLOCKED_ segment. Each has only NAME
	/// and DESC, and per the note above, the X slot takes the title and region of the unlocked
	/// area.
	/// </summary>
	public const string HospitalAlertsResearchUnlockedDesc = "HOSPITAL_ALERTS_RESEARCH_UNLOCKED_DESC";
	public const string HospitalAlertsHelicopterUnlockedName = "HOSPITAL_ALERTS_HELICOPTER_UNLOCKED_NAME";
	public const string HospitalAlertsHelicopterUnlockedDesc = "HOSPITAL_ALERTS_HELICOPTER_UNLOCKED_DESC";
	public const string HospitalAlertsLowbeautyName = "HOSPITAL_ALERTS_LOWBEAUTY_NAME";
	public const string HospitalAlertsLowbeautyDesc = "HOSPITAL_ALERTS_LOWBEAUTY_DESC";
	public const string HospitalAlertsLowbeautyAdvisor = "HOSPITAL_ALERTS_LOWBEAUTY_ADVISOR";
	public const string HospitalAlertsRenamehospitalName = "HOSPITAL_ALERTS_RENAMEHOSPITAL_NAME";
	public const string HospitalAlertsRenamehospitalDesc = "HOSPITAL_ALERTS_RENAMEHOSPITAL_DESC";
	public const string HospitalAlertsRenamehospitalAdvisor = "HOSPITAL_ALERTS_RENAMEHOSPITAL_ADVISOR";
	public const string HospitalAlertsPaintShopName = "HOSPITAL_ALERTS_PAINT_SHOP_NAME";
	public const string HospitalAlertsPaintShopDesc = "HOSPITAL_ALERTS_PAINT_SHOP_DESC";
	public const string HospitalAlertsPaintShopAdvisor = "HOSPITAL_ALERTS_PAINT_SHOP_ADVISOR";

	// Generic alert strings, used in GenericAlert window
	public const string GenericAlertMaintenanceServerText = "GENERIC_ALERT_MAINTENANCE_SERVER_TEXT";
	/// <summary>
	/// Most values here end in _TEXT, but the suffix varies. PAYUSINGDIAMONDS has both a _TEXT and
	/// a _BUTTON entry, GLOBALBOOSTER ends in _INFO, and LOCKED_REACHLEVEL and
	/// DETAILED_TUTORIAL_INFO have no _TEXT at all. The suffix is part of the key and cannot be
	/// dropped.
	/// </summary>
	public const string GenericAlertAmbulanceunlockText = "GENERIC_ALERT_AMBULANCEUNLOCK_TEXT";
	public const string GenericAlertPlayerresetText = "GENERIC_ALERT_PLAYERRESET_TEXT";
	public const string GenericAlertGetmoreText = "GENERIC_ALERT_GETMORE_TEXT";
	public const string GenericAlertLetsgoText = "GENERIC_ALERT_LETSGO_TEXT";
	public const string GenericAlertPayusingdiamondsText = "GENERIC_ALERT_PAYUSINGDIAMONDS_TEXT";
	public const string GenericAlertPayusingdiamondsButton = "GENERIC_ALERT_PAYUSINGDIAMONDS_BUTTON";
	/// <summary>
	/// The ADVISOR_ keys in this run are advisor lines within the GENERIC_ALERT_ family. They are
	/// separate from the THOUGHT_ADVISOR_ keys above.
	/// </summary>
	public const string GenericAlertAdvisorRepincreaseText = "GENERIC_ALERT_ADVISOR_REPINCREASE_TEXT";
	public const string GenericAlertAdvisorAlertslistText = "GENERIC_ALERT_ADVISOR_ALERTSLIST_TEXT";
	public const string GenericAlertAdvisorGivengiftText = "GENERIC_ALERT_ADVISOR_GIVENGIFT_TEXT";
	public const string GenericAlertAdvisorPlantsText = "GENERIC_ALERT_ADVISOR_PLANTS_TEXT";
	public const string GenericAlertAdvisorBinsText = "GENERIC_ALERT_ADVISOR_BINS_TEXT";
	public const string GenericAlertAdvisorBenchesquestText = "GENERIC_ALERT_ADVISOR_BENCHESQUEST_TEXT";
	public const string GenericAlertAdvisorPottedplantsquestText = "GENERIC_ALERT_ADVISOR_POTTEDPLANTSQUEST_TEXT";
	public const string GenericAlertAdvisorGlobalboosterInfo = "GENERIC_ALERT_ADVISOR_GLOBALBOOSTER_INFO";
	public const string GenericAlertLockedReachlevel = "GENERIC_ALERT_LOCKED_REACHLEVEL";
	public const string GenericAlertDetailedTutorialInfo = "GENERIC_ALERT_DETAILED_TUTORIAL_INFO";

	// Warehouse item definition keys for each of the items
	public const string WarehouseDefinitionUnknownName = "WAREHOUSE_DEF_UNKNOWN_NAME"; // Item data not synced
	public const string WarehouseDefinitionUnknownDesc = "WAREHOUSE_DEF_UNKNOWN_DESC";

	// Blueprints
	public const string WarehouseDefinitionMiscBlueprintName = "WAREHOUSE_DEF_MISC_BLUEPRINT_NAME"; // Blueprint
	public const string WarehouseDefinitionMiscBlueprintDesc = "WAREHOUSE_DEF_MISC_BLUEPRINT_DESC"; // Each blueprint allows for the purchase of another block!
	/// <summary>
	/// The usage sentence is split across two entries, _USAGE_1 and _USAGE_2. As the notes show,
	/// the first half ends mid-sentence. A translation has to split at a point where USAGE_1
	/// followed by USAGE_2 still reads as one sentence.
	/// </summary>
	public const string WarehouseDefinitionMiscBlueprintUsage1 = "WAREHOUSE_DEF_MISC_BLUEPRINT_USAGE_1"; // Using a blueprint allows for the 
	public const string WarehouseDefinitionMiscBlueprintUsage2 = "WAREHOUSE_DEF_MISC_BLUEPRINT_USAGE_2"; // purchase of another room!

	// Treatment items
	public const string WarehouseDefinitionBoosterHerbalteaName = "WAREHOUSE_DEF_BOOSTER_HERBALTEA_NAME";
	/// <summary>
	/// Each booster has a NAME key with no note and a DESC key whose note holds the English
	/// description. Their values share WAREHOUSE_DEF_BOOSTER_.
	/// </summary>
	public const string WarehouseDefinitionBoosterHerbalteaDesc = "WAREHOUSE_DEF_BOOSTER_HERBALTEA_DESC"; // Herbal tea is known to help alleviate respiratory disorders.
	public const string WarehouseDefinitionBoosterVitaminsName = "WAREHOUSE_DEF_BOOSTER_VITAMINS_NAME";
	public const string WarehouseDefinitionBoosterVitaminsDesc = "WAREHOUSE_DEF_BOOSTER_VITAMINS_DESC"; // Vitamins help your physical condition, especially immunity against diseases.
	public const string WarehouseDefinitionBoosterBandagesName = "WAREHOUSE_DEF_BOOSTER_BANDAGES_NAME";
	public const string WarehouseDefinitionBoosterBandagesDesc = "WAREHOUSE_DEF_BOOSTER_BANDAGES_DESC"; // There is nothing like a good bandage to dress any wound, be it cuts or scrapes.
	public const string WarehouseDefinitionBoosterPainkillersName = "WAREHOUSE_DEF_BOOSTER_PAINKILLERS_NAME";
	public const string WarehouseDefinitionBoosterPainkillersDesc = "WAREHOUSE_DEF_BOOSTER_PAINKILLERS_DESC"; // Good against any kind of pain, though they often also produce side effects.
	public const string WarehouseDefinitionBoosterAntibioticsName = "WAREHOUSE_DEF_BOOSTER_ANTIBIOTICS_NAME";
	public const string WarehouseDefinitionBoosterAntibioticsDesc = "WAREHOUSE_DEF_BOOSTER_ANTIBIOTICS_DESC"; // Antibiotics are substances that can restrict growth of or kill microorganisms, such as bacteria and fungi.
	public const string WarehouseDefinitionBoosterAntidepressantsName = "WAREHOUSE_DEF_BOOSTER_ANTIDEPRESSANTS_NAME";
	public const string WarehouseDefinitionBoosterAntidepressantsDesc = "WAREHOUSE_DEF_BOOSTER_ANTIDEPRESSANTS_DESC"; // The effects of antidepressants are most noticeable with no underlying illness but may have unpleasant side effects.
	public const string WarehouseDefinitionBoosterInfusionName = "WAREHOUSE_DEF_BOOSTER_INFUSION_NAME";
	public const string WarehouseDefinitionBoosterInfusionDesc = "WAREHOUSE_DEF_BOOSTER_INFUSION_DESC"; // Helps with heart conditions.
	/// <summary>
	/// WAREHOUSE_DEF_BOOSTER_SYRINGE here and WAREHOUSE_DEF_NURSE_SYRINGE in the nurse gear group
	/// are different items with different keys. The category word after WAREHOUSE_DEF_ tells them
	/// apart.
	/// </summary>
	public const string WarehouseDefinitionBoosterSyringeName = "WAREHOUSE_DEF_BOOSTER_SYRINGE_NAME";
	public const string WarehouseDefinitionBoosterSyringeDesc = "WAREHOUSE_DEF_BOOSTER_SYRINGE_DESC"; // A very basic treatment that can increase training in almost any situation.
	public const string WarehouseDefinitionBoosterBloodbagsName = "WAREHOUSE_DEF_BOOSTER_BLOODBAGS_NAME";
	public const string WarehouseDefinitionBoosterBloodbagsDesc = "WAREHOUSE_DEF_BOOSTER_BLOODBAGS_DESC"; // Often a key factor in the outcome of a patients, especially those of heart complications.

	// Staff Gear
	public const string WarehouseDefinitionStaffGlassesName = "WAREHOUSE_DEF_STAFF_GLASSES_NAME";
	/// <summary>
	/// Gear values put the wearer category right after WAREHOUSE_DEF_: STAFF here, then DOCTOR,
	/// NURSE and HANDY in the groups below. Each gear item has a NAME and DESC pair.
	/// </summary>
	public const string WarehouseDefinitionStaffGlassesDesc = "WAREHOUSE_DEF_STAFF_GLASSES_DESC"; // Might be of an older scholarly degree than those with spectacles not worn for visual aids.
	public const string WarehouseDefinitionStaffNametagName = "WAREHOUSE_DEF_STAFF_NAMETAG_NAME";
	public const string WarehouseDefinitionStaffNametagDesc = "WAREHOUSE_DEF_STAFF_NAMETAG_DESC"; // Most times can actually identify the authority in the hospital.
	public const string WarehouseDefinitionStaffPortalgunName = "WAREHOUSE_DEF_STAFF_PORTALGUN_NAME";
	public const string WarehouseDefinitionStaffPortalgunDesc = "WAREHOUSE_DEF_STAFF_PORTALGUN_DESC"; // Makes it much easier to clean and is a lot quicker.
	public const string WarehouseDefinitionStaffShoesName = "WAREHOUSE_DEF_STAFF_SHOES_NAME";
	public const string WarehouseDefinitionStaffShoesDesc = "WAREHOUSE_DEF_STAFF_SHOES_DESC"; // Speed uniquely personifies this little pair. Wonder if it will help docs and nurses out at all.
	public const string WarehouseDefinitionStaffTabletName = "WAREHOUSE_DEF_STAFF_TABLET_NAME";
	public const string WarehouseDefinitionStaffTabletDesc = "WAREHOUSE_DEF_STAFF_TABLET_DESC"; // The possibilities of information are limitless with such a device.
	public const string WarehouseDefinitionStaffWatchName = "WAREHOUSE_DEF_STAFF_WATCH_NAME";
	public const string WarehouseDefinitionStaffWatchDesc = "WAREHOUSE_DEF_STAFF_WATCH_DESC"; // Almost needs no explanation. Time is a factor in a hospital and hospitals are all about time.

	// Doctor Gear
	public const string WarehouseDefinitionDoctorHeadlampName = "WAREHOUSE_DEF_DOCTOR_HEADLAMP_NAME";
	public const string WarehouseDefinitionDoctorHeadlampDesc = "WAREHOUSE_DEF_DOCTOR_HEADLAMP_DESC"; // Increases training for examining the inside of an ear, nose or throat.
	public const string WarehouseDefinitionDoctorThermometerName = "WAREHOUSE_DEF_DOCTOR_THERMOMETER_NAME";
	public const string WarehouseDefinitionDoctorThermometerDesc = "WAREHOUSE_DEF_DOCTOR_THERMOMETER_DESC"; // Increases training for examining the temperature of the body.
	public const string WarehouseDefinitionDoctorStethoscopeName = "WAREHOUSE_DEF_DOCTOR_STETHOSCOPE_NAME";
	public const string WarehouseDefinitionDoctorStethoscopeDesc = "WAREHOUSE_DEF_DOCTOR_STETHOSCOPE_DESC"; // Increases experience training for heart related illnesses.

	// Nurse Gear
	public const string WarehouseDefinitionNurseNeedleName = "WAREHOUSE_DEF_NURSE_NEEDLE_NAME";
	public const string WarehouseDefinitionNurseNeedleDesc = "WAREHOUSE_DEF_NURSE_NEEDLE_DESC"; // Look like a promising implement to help with a nurses training.
	public const string WarehouseDefinitionNurseSyringeName = "WAREHOUSE_DEF_NURSE_SYRINGE_NAME";
	public const string WarehouseDefinitionNurseSyringeDesc = "WAREHOUSE_DEF_NURSE_SYRINGE_DESC"; // Increases training in specific situations.
	public const string WarehouseDefinitionNursePlasterName = "WAREHOUSE_DEF_NURSE_PLASTER_NAME";
	public const string WarehouseDefinitionNursePlasterDesc = "WAREHOUSE_DEF_NURSE_PLASTER_DESC"; // Increases training for examining the temperature of the body.

	// Handyman Gear
	public const string WarehouseDefinitionHandyBroomName = "WAREHOUSE_DEF_HANDY_BROOM_NAME";
	/// <summary>
	/// The handyman gear values use HANDY_ rather than HANDYMAN_. WD40 keeps its digits in both the
	/// value and the member name.
	/// </summary>
	public const string WarehouseDefinitionHandyBroomDesc = "WAREHOUSE_DEF_HANDY_BROOM_DESC"; // Makes it so staff has to sweep a lot less.
	public const string WarehouseDefinitionHandyFlaskName = "WAREHOUSE_DEF_HANDY_FLASK_NAME";
	public const string WarehouseDefinitionHandyFlaskDesc = "WAREHOUSE_DEF_HANDY_FLASK_DESC"; // Makes it so staff has to restock a lot less.
	public const string WarehouseDefinitionHandyScrewdriverName = "WAREHOUSE_DEF_HANDY_SCREWDRIVER_NAME";
	public const string WarehouseDefinitionHandyScrewdriverDesc = "WAREHOUSE_DEF_HANDY_SCREWDRIVER_DESC"; // Makes it so staff has to clean up a lot less.
	public const string WarehouseDefinitionHandyWd40Name = "WAREHOUSE_DEF_HANDY_WD40_NAME";
	public const string WarehouseDefinitionHandyWd40Desc = "WAREHOUSE_DEF_HANDY_WD40_DESC"; // Makes it so staff has to fix things a lot less.

	// Room Effects
	public const string WarehouseDefinitionRoomAirfreshenerName = "WAREHOUSE_DEF_ROOM_AIRFRESHENER_NAME";
	/// <summary>
	/// There are twelve room items here, each a NAME and DESC pair under WAREHOUSE_DEF_ROOM_.
	/// CLOCK, ALARMCLOCK and CUCKOO are three separate items, each with its own entries.
	/// </summary>
	public const string WarehouseDefinitionRoomAirfreshenerDesc = "WAREHOUSE_DEF_ROOM_AIRFRESHENER_DESC"; // Prevents happiness loss from ugly hospitals for at least 2 hours when placed inside a toilet room.
	public const string WarehouseDefinitionRoomAntibacterialName = "WAREHOUSE_DEF_ROOM_ANTIBACTERIAL_NAME";
	public const string WarehouseDefinitionRoomAntibacterialDesc = "WAREHOUSE_DEF_ROOM_ANTIBACTERIAL_DESC"; // Improves room performance ever so slightly when placed inside.
	public const string WarehouseDefinitionRoomSteriliserlampName = "WAREHOUSE_DEF_ROOM_STERILISERLAMP_NAME";
	public const string WarehouseDefinitionRoomSteriliserlampDesc = "WAREHOUSE_DEF_ROOM_STERILISERLAMP_DESC"; // Improves room performance ever so slightly when placed inside.
	public const string WarehouseDefinitionRoomAquariumName = "WAREHOUSE_DEF_ROOM_AQUARIUM_NAME";
	public const string WarehouseDefinitionRoomAquariumDesc = "WAREHOUSE_DEF_ROOM_AQUARIUM_DESC"; // Improves beauty when placed on walls.
	public const string WarehouseDefinitionRoomFlowerpotName = "WAREHOUSE_DEF_ROOM_FLOWERPOT_NAME";
	public const string WarehouseDefinitionRoomFlowerpotDesc = "WAREHOUSE_DEF_ROOM_FLOWERPOT_DESC"; // Improves beauty when placed anywhere.
	public const string WarehouseDefinitionRoomSoundsystemName = "WAREHOUSE_DEF_ROOM_SOUNDSYSTEM_NAME";
	public const string WarehouseDefinitionRoomSoundsystemDesc = "WAREHOUSE_DEF_ROOM_SOUNDSYSTEM_DESC"; // Keeps the radio playing at its loudest and best while placed in a cafeteria.
	public const string WarehouseDefinitionRoomDiplomadisplayName = "WAREHOUSE_DEF_ROOM_DIPLOMADISPLAY_NAME";
	public const string WarehouseDefinitionRoomDiplomadisplayDesc = "WAREHOUSE_DEF_ROOM_DIPLOMADISPLAY_DESC"; // Generic placeholder for a generic education, the applicability of doctors' promoted value when placed in front of their room.
	public const string WarehouseDefinitionRoomQuantumbioName = "WAREHOUSE_DEF_ROOM_QUANTUMBIO_NAME";
	public const string WarehouseDefinitionRoomQuantumbioDesc = "WAREHOUSE_DEF_ROOM_QUANTUMBIO_DESC"; // Increases the amount of happiness gained during each treatment when placed inside treatment rooms, however it may be a little dangerous.
	public const string WarehouseDefinitionRoomClockName = "WAREHOUSE_DEF_ROOM_CLOCK_NAME";
	public const string WarehouseDefinitionRoomClockDesc = "WAREHOUSE_DEF_ROOM_CLOCK_DESC"; // Speed of running in staff rooms increased, though accidents do occur sometimes.
	public const string WarehouseDefinitionRoomAlarmclockName = "WAREHOUSE_DEF_ROOM_ALARMCLOCK_NAME";
	public const string WarehouseDefinitionRoomAlarmclockDesc = "WAREHOUSE_DEF_ROOM_ALARMCLOCK_DESC"; // In exchange for the occasional gripe or occasional structure, this device can multiply experience earned in staff rooms.
	public const string WarehouseDefinitionRoomCuckooName = "WAREHOUSE_DEF_ROOM_CUCKOO_NAME";
	public const string WarehouseDefinitionRoomCuckooDesc = "WAREHOUSE_DEF_ROOM_CUCKOO_DESC"; // In exchange for the occasional grief or occasional structure issue, this device can lift the hospital's severe downslope.
	public const string WarehouseDefinitionRoomTimedeviceName = "WAREHOUSE_DEF_ROOM_TIMEDEVICE_NAME";
	public const string WarehouseDefinitionRoomTimedeviceDesc = "WAREHOUSE_DEF_ROOM_TIMEDEVICE_DESC"; // Square pegs do not fit in round holes, but don't be surprised if they could.

	// Crafting recipes
	// TREATMENTS
	// Common treatments
	public const string WarehouseDefinitionCraftingGingerteaName = "WAREHOUSE_DEF_CRAFTING_GINGERTEA_NAME";
	/// <summary>
	/// Crafted items use WAREHOUSE_DEF_CRAFTING_ plus the item word. The multipliers in the notes,
	/// such as x2, x4, x6 and x8, are descriptive text only. Nothing in this class exposes them as
	/// values for code to read.
	/// </summary>
	public const string WarehouseDefinitionCraftingGingerteaDesc = "WAREHOUSE_DEF_CRAFTING_GINGERTEA_DESC"; // Better Treatment Training x2 
	public const string WarehouseDefinitionCraftingCorticosteroidsName = "WAREHOUSE_DEF_CRAFTING_CORTICOSTEROIDS_NAME";
	public const string WarehouseDefinitionCraftingCorticosteroidsDesc = "WAREHOUSE_DEF_CRAFTING_CORTICOSTEROIDS_DESC"; // Slower Health/Happy Loss x2
	public const string WarehouseDefinitionCraftingRehydrationName = "WAREHOUSE_DEF_CRAFTING_REHYDRATION_NAME";
	public const string WarehouseDefinitionCraftingRehydrationDesc = "WAREHOUSE_DEF_CRAFTING_REHYDRATION_DESC"; // Patients take less longer to dehydrate + Better Treatment Training
	public const string WarehouseDefinitionCraftingVitamincomplexName = "WAREHOUSE_DEF_CRAFTING_VITAMINCOMPLEX_NAME";
	public const string WarehouseDefinitionCraftingVitamincomplexDesc = "WAREHOUSE_DEF_CRAFTING_VITAMINCOMPLEX_DESC"; // Better happiness bonus x2 + Better Treatment Training
	public const string WarehouseDefinitionCraftingReinvigoratingName = "WAREHOUSE_DEF_CRAFTING_REINVIGORATING_NAME";
	public const string WarehouseDefinitionCraftingReinvigoratingDesc = "WAREHOUSE_DEF_CRAFTING_REINVIGORATING_DESC"; // Better Treatment Training x6 + Better Staff Gear Training
	public const string WarehouseDefinitionCraftingOmega3Name = "WAREHOUSE_DEF_CRAFTING_OMEGA3_NAME";
	public const string WarehouseDefinitionCraftingOmega3Desc = "WAREHOUSE_DEF_CRAFTING_OMEGA3_DESC"; // Better Setup Training x2 + Better Consultation Training x2
	public const string WarehouseDefinitionCraftingAnaestheticName = "WAREHOUSE_DEF_CRAFTING_ANAESTHETIC_NAME";
	public const string WarehouseDefinitionCraftingAnaestheticDesc = "WAREHOUSE_DEF_CRAFTING_ANAESTHETIC_DESC"; // Better Setup Training x8
	public const string WarehouseDefinitionCraftingImmunoboostName = "WAREHOUSE_DEF_CRAFTING_IMMUNOBOOST_NAME";
	public const string WarehouseDefinitionCraftingImmunoboostDesc = "WAREHOUSE_DEF_CRAFTING_IMMUNOBOOST_DESC"; // Better happiness bonus x4 + Room Effect + Better Clean up Training
	public const string WarehouseDefinitionCraftingNeuralboosterName = "WAREHOUSE_DEF_CRAFTING_NEURALBOOSTER_NAME";
	public const string WarehouseDefinitionCraftingNeuralboosterDesc = "WAREHOUSE_DEF_CRAFTING_NEURALBOOSTER_DESC"; // Slower Health/Happy Loss x2 + Better Consultation Training x4
	public const string WarehouseDefinitionCraftingAdvancedantibioticsName = "WAREHOUSE_DEF_CRAFTING_ADVANCEDANTIBIOTICS_NAME";
	public const string WarehouseDefinitionCraftingAdvancedantibioticsDesc = "WAREHOUSE_DEF_CRAFTING_ADVANCEDANTIBIOTICS_DESC"; // Better happiness bonus x4
	public const string WarehouseDefinitionCraftingRemboosterName = "WAREHOUSE_DEF_CRAFTING_REMBOOSTER_NAME";
	public const string WarehouseDefinitionCraftingRemboosterDesc = "WAREHOUSE_DEF_CRAFTING_REMBOOSTER_DESC"; // Better Treatment Training x4 + Better Setup Training x4 + Room Effect

	// Special treatments
	public const string WarehouseDefinitionCraftingAminoacidName = "WAREHOUSE_DEF_CRAFTING_AMINOACID_NAME";
	/// <summary>
	/// Special crafted treatments use the same WAREHOUSE_DEF_CRAFTING_ stem as the common ones.
	/// Only the grouping comment separates the two sets, so the value alone does not tell a common
	/// treatment from a special one.
	/// </summary>
	public const string WarehouseDefinitionCraftingAminoacidDesc = "WAREHOUSE_DEF_CRAFTING_AMINOACID_DESC"; // Boosts Simple Doctor Skill and speed of treatment by 15%
	public const string WarehouseDefinitionCraftingBetablockerName = "WAREHOUSE_DEF_CRAFTING_BETABLOCKER_NAME";
	public const string WarehouseDefinitionCraftingBetablockerDesc = "WAREHOUSE_DEF_CRAFTING_BETABLOCKER_DESC"; // Equivalent to removing all additional staff on cardio patients
	public const string WarehouseDefinitionCraftingDiazepamName = "WAREHOUSE_DEF_CRAFTING_DIAZEPAM_NAME";
	public const string WarehouseDefinitionCraftingDiazepamDesc = "WAREHOUSE_DEF_CRAFTING_DIAZEPAM_DESC"; // Power 15's staff training stat Step-Up in SimpDoc Chance
	public const string WarehouseDefinitionCraftingSuperantibioticsName = "WAREHOUSE_DEF_CRAFTING_SUPERANTIBIOTICS_NAME";
	public const string WarehouseDefinitionCraftingSuperantibioticsDesc = "WAREHOUSE_DEF_CRAFTING_SUPERANTIBIOTICS_DESC"; // Large decrease in falsehoods and small decrease in timer
	public const string WarehouseDefinitionCraftingCalciumblockersName = "WAREHOUSE_DEF_CRAFTING_CALCIUMBLOCKERS_NAME";
	public const string WarehouseDefinitionCraftingCalciumblockersDesc = "WAREHOUSE_DEF_CRAFTING_CALCIUMBLOCKERS_DESC"; // Boost range of Cardio Training gain per treatment
	public const string WarehouseDefinitionCraftingCaffeineextractName = "WAREHOUSE_DEF_CRAFTING_CAFFEINEEXTRACT_NAME";
	public const string WarehouseDefinitionCraftingCaffeineextractDesc = "WAREHOUSE_DEF_CRAFTING_CAFFEINEEXTRACT_DESC"; // Boost Consultation Training(10-30)%

	// Staff stats
	public const string WarehouseDefinitionStatsSkill = "WAREHOUSE_DEF_STATS_SKILL"; // Skill
	/// <summary>
	/// This group has seven stat labels, and only Skill has a note. These WAREHOUSE_DEF_STATS_ keys
	/// are separate from the STAFF_STATS_..._NAME keys further down, which also name charisma,
	/// skill and stamina. The same stat word therefore has two entries in the translation data.
	/// </summary>
	public const string WarehouseDefinitionStatsCharisma = "WAREHOUSE_DEF_STATS_CHARISMA";
	public const string WarehouseDefinitionStatsStamina = "WAREHOUSE_DEF_STATS_STAMINA";
	public const string WarehouseDefinitionStatsPatienthealth = "WAREHOUSE_DEF_STATS_PATIENTHEALTH";
	public const string WarehouseDefinitionStatsPatienthappiness = "WAREHOUSE_DEF_STATS_PATIENTHAPPINESS";
	public const string WarehouseDefinitionStatsIncome = "WAREHOUSE_DEF_STATS_INCOME";
	public const string WarehouseDefinitionStatsTreatmenttime = "WAREHOUSE_DEF_STATS_TREATMENTTIME";

	// Categories
	public const string WarehouseDefinitionCategoryRoom = "WAREHOUSE_DEF_CATEGORY_ROOM";
	/// <summary>
	/// Among these eight keys, only the booster category has a _PLURAL companion. GLOBAL_BOOSTER is
	/// a separate category with its own entry, distinct from BOOSTER.
	/// </summary>
	public const string WarehouseDefinitionCategoryBooster = "WAREHOUSE_DEF_CATEGORY_BOOSTER"; // Generic category name for booster, still uses plural for other categories only
	public const string WarehouseDefinitionCategoryBoosterPlural = "WAREHOUSE_DEF_CATEGORY_BOOSTER_PLURAL";
	public const string WarehouseDefinitionCategoryStaff = "WAREHOUSE_DEF_CATEGORY_STAFF";
	public const string WarehouseDefinitionCategoryNurse = "WAREHOUSE_DEF_CATEGORY_NURSE";
	public const string WarehouseDefinitionCategoryDoctor = "WAREHOUSE_DEF_CATEGORY_DOCTOR";
	public const string WarehouseDefinitionCategoryHandy = "WAREHOUSE_DEF_CATEGORY_HANDY";
	public const string WarehouseDefinitionCategoryGlobalBooster = "WAREHOUSE_DEF_CATEGORY_GLOBAL_BOOSTER";

	// Warehouse UI keys. There are plural and singular versions because some UI shows plural if there is
	// more than one "copy" of something, but singular version if there is only one instance. Controlled by code.
	public const string WarehouseUiTitle = "WAREHOUSE_UI_TITLE";
	/// <summary>
	/// NO_EQUIPMENT_AVAILABLE and EMPTY are two different empty-state entries under WAREHOUSE_UI_.
	/// DELETE_LABEL ends in _LABEL rather than _TEXT.
	/// </summary>
	public const string WarehouseUiDeleteLabel = "WAREHOUSE_UI_DELETE_LABEL"; // Delete
	public const string WarehouseUiNoEquipmentAvailable = "WAREHOUSE_UI_NO_EQUIPMENT_AVAILABLE";
	public const string WarehouseUiEmpty = "WAREHOUSE_UI_EMPTY";

	// StaffStatus keys are used when showing status of staff. Menukeys are used to only show singular OR plural names
	// "This nurse is assigned to Pharmacy", "These doctors are assigned to GP Treatment"
	// "Requires a Doctor assigned to x"
	public const string StaffStatusWorkingInText = "STAFF_STATUS_WORKING_IN_TEXT";
	/// <summary>
	/// Statuses split into general ones and HANDY_ ones. Several come in pairs where one names a
	/// destination and the other speaks of an assignment: WORKING_IN and WORKING_ASSIGNED,
	/// RETURNING_TO and RETURNING_ASSIGNED. NOT_ASSIGNED and HANDY_NOTASSIGNED are separate entries
	/// with different word splits.
	/// </summary>
	public const string StaffStatusWorkingAssignedText = "STAFF_STATUS_WORKING_ASSIGNED_TEXT";
	public const string StaffStatusRestingWalkingText = "STAFF_STATUS_RESTING_WALKING_TEXT";
	public const string StaffStatusRestingStaffText = "STAFF_STATUS_RESTING_STAFF_TEXT";
	public const string StaffStatusReturningToText = "STAFF_STATUS_RETURNING_TO_TEXT";
	public const string StaffStatusReturningAssignedText = "STAFF_STATUS_RETURNING_ASSIGNED_TEXT";
	public const string StaffStatusGoingStaffText = "STAFF_STATUS_GOING_STAFF_TEXT";
	public const string StaffStatusNotAssignedText = "STAFF_STATUS_NOT_ASSIGNED_TEXT";
	public const string StaffStatusWorkingText = "STAFF_STATUS_WORKING_TEXT";
	public const string StaffStatusHandyResupplyingText = "STAFF_STATUS_HANDY_RESUPPLYING_TEXT";
	public const string StaffStatusHandyReturningresupText = "STAFF_STATUS_HANDY_RETURNINGRESUP_TEXT";
	public const string StaffStatusHandyEmptytrashText = "STAFF_STATUS_HANDY_EMPTYTRASH_TEXT";
	public const string StaffStatusHandyWandercleanText = "STAFF_STATUS_HANDY_WANDERCLEAN_TEXT";
	public const string StaffStatusHandyGoingtofixText = "STAFF_STATUS_HANDY_GOINGTOFIX_TEXT";
	/// <summary>
	/// GOINGTOFIX and GOINGFIXROOM are separate keys, as are FIXING and FIXINGROOM. The ROOM
	/// variants are distinct entries from the plain ones.
	/// </summary>
	public const string StaffStatusHandyGoingfixroomText = "STAFF_STATUS_HANDY_GOINGFIXROOM_TEXT";
	public const string StaffStatusHandyFixingText = "STAFF_STATUS_HANDY_FIXING_TEXT";
	public const string StaffStatusHandyFixingroomText = "STAFF_STATUS_HANDY_FIXINGROOM_TEXT";
	public const string StaffStatusHandyCleaningfloorsText = "STAFF_STATUS_HANDY_CLEANINGFLOORS_TEXT";
	public const string StaffStatusHandyNotassignedText = "STAFF_STATUS_HANDY_NOTASSIGNED_TEXT";

	// Staff stats keys, used in the staff info panel
	// Replace [VALUE] with value and 'mode' text, which can be positive or negative (or a zero)
	// "Skill: +2 (Walkers Equipment)"
	public const string StaffStatsCharismaValueText = "STAFF_STATS_CHARISMA_VALUE_TEXT";
	/// <summary>
	/// The _VALUE_TEXT keys take the [VALUE] slot described above. The _NAME keys hold only the
	/// bare stat word. Charisma, skill and stamina each have one of each kind, which makes six
	/// entries.
	/// </summary>
	public const string StaffStatsSkillValueText = "STAFF_STATS_SKILL_VALUE_TEXT";
	public const string StaffStatsStaminaValueText = "STAFF_STATS_STAMINA_VALUE_TEXT";
	public const string StaffStatsCharismaName = "STAFF_STATS_CHARISMA_NAME"; // Charisma
	public const string StaffStatsSkillName = "STAFF_STATS_SKILL_NAME"; // Skill
	public const string StaffStatsStaminaName = "STAFF_STATS_STAMINA_NAME"; // Stamina

	// Staff notice dialogs
	public const string StaffDialogFirestaffText = "STAFF_DIALOG_FIRESTAFF_TEXT";
	/// <summary>
	/// Firing staff has both a TEXT and a CONFIRM entry, like the send-home dialog. Back-to-work
	/// and rest have only a TEXT entry.
	/// </summary>
	public const string StaffDialogFirestaffConfirm = "STAFF_DIALOG_FIRESTAFF_CONFIRM";
	public const string StaffDialogBacktoworkText = "STAFF_DIALOG_BACKTOWORK_TEXT";
	public const string StaffDialogRestText = "STAFF_DIALOG_REST_TEXT";

	// Keys used for Staff List dialog
	public const string StaffListStafflistHeadline = "STAFF_LIST_STAFFLIST_HEADLINE";
	/// <summary>
	/// STAFF_LIST_GEAR_BONUS_TXT, just below, ends in _TXT rather than the _TEXT its neighbours
	/// use. The lookup needs that exact ending.
	/// </summary>
	public const string StaffListGearText = "STAFF_LIST_GEAR_TEXT";
	// WHEN USING GEAR
	public const string StaffListButtonZoomtoText = "STAFF_LIST_BUTTON_ZOOMTO_TEXT";
	public const string StaffListButtonFireText = "STAFF_LIST_BUTTON_FIRE_TEXT";
	public const string StaffListButtonBoostText = "STAFF_LIST_BUTTON_BOOST_TEXT";
	public const string StaffListGearBonusTxt = "STAFF_LIST_GEAR_BONUS_TXT";

	// Treatment definitions
	public const string TreatmentDefinitionXrayAbdomenText = "TREATMENT_DEF_XRAY_ABDOMEN_TEXT";
	/// <summary>
	/// Each value is TREATMENT_DEF_ plus a group word (GP, LAB, XRAY, PULMO, CARDIO, PSY, GASTRO or
	/// ORL), then a second word, then _TEXT. Many second words track the symptom keys above, as in
	/// GP_RUNNYNOSE and SYMPTOM_DEF_RUNNYNOSE_NAME. Some are shortened, such as DIFFBREATHING
	/// against DIFFICULTYBREATHING, so one cannot be derived from the other by string replacement.
	/// </summary>
	public const string TreatmentDefinitionGastroCheckupText = "TREATMENT_DEF_GASTRO_CHECKUP_TEXT";
	public const string TreatmentDefinitionLabBacterialText = "TREATMENT_DEF_LAB_BACTERIAL_TEXT";
	public const string TreatmentDefinitionXrayChestText = "TREATMENT_DEF_XRAY_CHEST_TEXT";
	public const string TreatmentDefinitionPulmoLungText = "TREATMENT_DEF_PULMO_LUNG_TEXT";
	public const string TreatmentDefinitionCardioCheckupText = "TREATMENT_DEF_CARDIO_CHECKUP_TEXT";
	public const string TreatmentDefinitionGpTempchillsText = "TREATMENT_DEF_GP_TEMPCHILLS_TEXT";
	public const string TreatmentDefinitionPsyConfusionText = "TREATMENT_DEF_PSY_CONFUSION_TEXT";
	public const string TreatmentDefinitionGpCoughingText = "TREATMENT_DEF_GP_COUGHING_TEXT";
	public const string TreatmentDefinitionGastroStoolText = "TREATMENT_DEF_GASTRO_STOOL_TEXT";
	public const string TreatmentDefinitionPulmoDiffbreathingText = "TREATMENT_DEF_PULMO_DIFFBREATHING_TEXT";
	public const string TreatmentDefinitionOrlDiffswallowingText = "TREATMENT_DEF_ORL_DIFFSWALLOWING_TEXT";
	public const string TreatmentDefinitionPsyDizzinessText = "TREATMENT_DEF_PSY_DIZZINESS_TEXT";
	public const string TreatmentDefinitionGpBodyfatigueText = "TREATMENT_DEF_GP_BODYFATIGUE_TEXT";
	public const string TreatmentDefinitionOrlFebrileText = "TREATMENT_DEF_ORL_FEBRILE_TEXT";
	public const string TreatmentDefinitionGpFeverishtempText = "TREATMENT_DEF_GP_FEVERISHTEMP_TEXT";
	public const string TreatmentDefinitionLabFungalText = "TREATMENT_DEF_LAB_FUNGAL_TEXT";
	public const string TreatmentDefinitionGpHeadacheText = "TREATMENT_DEF_GP_HEADACHE_TEXT";
	public const string TreatmentDefinitionLabBloodpressureText = "TREATMENT_DEF_LAB_BLOODPRESSURE_TEXT";
	public const string TreatmentDefinitionOrlHoarsevoiceText = "TREATMENT_DEF_ORL_HOARSEVOICE_TEXT";
	public const string TreatmentDefinitionGpHypothermiaText = "TREATMENT_DEF_GP_HYPOTHERMIA_TEXT";
	public const string TreatmentDefinitionLabIronlevelsText = "TREATMENT_DEF_LAB_IRONLEVELS_TEXT";
	public const string TreatmentDefinitionCardioIrregularbeatText = "TREATMENT_DEF_CARDIO_IRREGULARBEAT_TEXT";
	public const string TreatmentDefinitionGastroAppetiteText = "TREATMENT_DEF_GASTRO_APPETITE_TEXT";
	public const string TreatmentDefinitionGpMusclepainText = "TREATMENT_DEF_GP_MUSCLEPAIN_TEXT";
	public const string TreatmentDefinitionGpNauseaText = "TREATMENT_DEF_GP_NAUSEA_TEXT";
	public const string TreatmentDefinitionPsyPanicText = "TREATMENT_DEF_PSY_PANIC_TEXT";
	public const string TreatmentDefinitionLabParasiticText = "TREATMENT_DEF_LAB_PARASITIC_TEXT";
	public const string TreatmentDefinitionCardioRapidbeatText = "TREATMENT_DEF_CARDIO_RAPIDBEAT_TEXT";
	public const string TreatmentDefinitionPsyRestlessnessText = "TREATMENT_DEF_PSY_RESTLESSNESS_TEXT";
	public const string TreatmentDefinitionGpRunnynoseText = "TREATMENT_DEF_GP_RUNNYNOSE_TEXT";
	public const string TreatmentDefinitionPulmoShortnessbreathText = "TREATMENT_DEF_PULMO_SHORTNESSBREATH_TEXT";
	public const string TreatmentDefinitionGpSkinrashText = "TREATMENT_DEF_GP_SKINRASH_TEXT";
	public const string TreatmentDefinitionOrlSorethroatText = "TREATMENT_DEF_ORL_SORETHROAT_TEXT";
	public const string TreatmentDefinitionGpSweatingText = "TREATMENT_DEF_GP_SWEATING_TEXT";
	public const string TreatmentDefinitionOrlSwollenglandsText = "TREATMENT_DEF_ORL_SWOLLENGLANDS_TEXT";
	public const string TreatmentDefinitionXrayThroatText = "TREATMENT_DEF_XRAY_THROAT_TEXT";
	public const string TreatmentDefinitionLabViralText = "TREATMENT_DEF_LAB_VIRAL_TEXT";
	public const string TreatmentDefinitionGastroVomitingText = "TREATMENT_DEF_GASTRO_VOMITING_TEXT";
	public const string TreatmentDefinitionPulmoWheezingText = "TREATMENT_DEF_PULMO_WHEEZING_TEXT";

	public const string PatientUiGiveBoosterText = "PATIENT_UI_GIVE_BOOSTER_TEXT";
	/// <summary>
	/// These three patient panel keys have no group header. Their values start with PATIENT_UI_,
	/// which is distinct from the PATIENT_DIALOG_ and PATIENT_STATUS_ stems above.
	/// </summary>
	public const string PatientUiDiagnoseButtonText = "PATIENT_UI_DIAGNOSE_BUTTON_TEXT";
	public const string PatientUiTimeBeforeLeavingText = "PATIENT_UI_TIME_BEFORE_LEAVING_TEXT"; // Also replaced with timestamp values up to 2 days

	public const string GiftDefinitionRegularName = "GIFT_DEF_REGULAR_NAME"; // Regular 
	/// <summary>
	/// There are three gift tiers, regular, super and epic, each with a NAME and DESC pair under
	/// GIFT_DEF_. The four keys after them label gift contents, and ITEMS_COUNT carries a count
	/// slot per its note.
	/// </summary>
	public const string GiftDefinitionRegularDesc = "GIFT_DEF_REGULAR_DESC";
	public const string GiftDefinitionSuperName = "GIFT_DEF_SUPER_NAME"; // Super 
	public const string GiftDefinitionSuperDesc = "GIFT_DEF_SUPER_DESC";
	public const string GiftDefinitionEpicName = "GIFT_DEF_EPIC_NAME"; // Epic 
	public const string GiftDefinitionEpicDesc = "GIFT_DEF_EPIC_DESC";
	public const string GiftDefinitionItemsCount = "GIFT_DEF_ITEMS_COUNT"; // (number of items)
	public const string GiftDefinitionCuresName = "GIFT_DEF_CURES_NAME"; // Cures
	public const string GiftDefinitionCommonGearName = "GIFT_DEF_COMMON_GEAR_NAME"; // gear
	public const string GiftDefinitionRareGearName = "GIFT_DEF_RARE_GEAR_NAME"; // rare gear

	public const string ReputationLevelStrangerName = "REPUTATION_LEVEL_STRANGER_NAME"; // Stranger
	/// <summary>
	/// There are eleven reputation level names under REPUTATION_LEVEL_. As separate constants they
	/// carry no order at runtime. Any mapping from a reputation level number to one of these keys
	/// has to be done by the code reading them.
	/// </summary>
	public const string ReputationLevelBarelyknownName = "REPUTATION_LEVEL_BARELYKNOWN_NAME"; // Barely known
	public const string ReputationLevelSlightlyrecognizableName = "REPUTATION_LEVEL_SLIGHTLYRECOGNIZABLE_NAME"; // Slightly recognizable
	public const string ReputationLevelRecognisableName = "REPUTATION_LEVEL_RECOGNISABLE_NAME"; // Recognisable
	public const string ReputationLevelKnownbyfewName = "REPUTATION_LEVEL_KNOWNBYFEW_NAME"; // Known by few
	public const string ReputationLevelWellknownName = "REPUTATION_LEVEL_WELLKNOWN_NAME"; // Well known
	public const string ReputationLevelLocalcelebrityName = "REPUTATION_LEVEL_LOCALCELEBRITY_NAME"; // Local celebrity
	public const string ReputationLevelEsteemedName = "REPUTATION_LEVEL_ESTEEMED_NAME"; // Esteemed
	public const string ReputationLevelFamousName = "REPUTATION_LEVEL_FAMOUS_NAME"; // Famous
	public const string ReputationLevelWorldfamousName = "REPUTATION_LEVEL_WORLDFAMOUS_NAME"; // World famous
	public const string ReputationLevelLegendaryName = "REPUTATION_LEVEL_LEGENDARY_NAME"; // Legendary

	public const string PremiumShopMoneyPackageSmallName = "PREMIUM_SHOP_MONEY_PACKAGE_SMALL_NAME"; // Coin Pouch
	/// <summary>
	/// Money packs come in three sizes and diamond packs in six: SMALL, MEDIUM, LARGE, VERYLARGE,
	/// XL and XXXL. The XL and XXXL keys carry the same English note but are separate entries, so
	/// each needs its own translation.
	/// </summary>
	public const string PremiumShopMoneyPackageMediumName = "PREMIUM_SHOP_MONEY_PACKAGE_MEDIUM_NAME"; // Money Barrel
	public const string PremiumShopMoneyPackageLargeName = "PREMIUM_SHOP_MONEY_PACKAGE_LARGE_NAME"; // Money Chest
	public const string PremiumShopDiamondPackageSmallName = "PREMIUM_SHOP_DIAMOND_PACKAGE_SMALL_NAME"; // Small Diamonds
	public const string PremiumShopDiamondPackageMediumName = "PREMIUM_SHOP_DIAMOND_PACKAGE_MEDIUM_NAME"; // Medium Diamonds
	public const string PremiumShopDiamondPackageLargeName = "PREMIUM_SHOP_DIAMOND_PACKAGE_LARGE_NAME"; // Large Diamonds
	public const string PremiumShopDiamondPackageVerylargeName = "PREMIUM_SHOP_DIAMOND_PACKAGE_VERYLARGE_NAME"; // Huge Diamonds
	public const string PremiumShopDiamondPackageXlName = "PREMIUM_SHOP_DIAMOND_PACKAGE_XL_NAME"; // Diamond Hoard
	public const string PremiumShopDiamondPackageXxxlName = "PREMIUM_SHOP_DIAMOND_PACKAGE_XXXL_NAME"; // Diamond Hoard

	// Manual cure UI
	public const string ManualcureUiPanelTitle = "MANUALCURE_UI_PANEL_TITLE";
	/// <summary>
	/// Manual cure keys fall into three sets. The MANUALCURE_UI_ texts are the UI set, the
	/// MANUALCURE_DECIDED_ results are GREATWORK and OHNO, and the MANUALCURE_ADVISOR_ lines form
	/// the third. MANUALCURE_POSSIBLE_DIAGNOSES_HEADLINE uses neither UI_ nor ADVISOR_.
	/// </summary>
	public const string ManualcureUiRequiresText = "MANUALCURE_UI_REQUIRES_TEXT";
	public const string ManualcureUiDiagnosisinconclusiveText = "MANUALCURE_UI_DIAGNOSISINCONCLUSIVE_TEXT";
	public const string ManualcureUiSymptomfoundText = "MANUALCURE_UI_SYMPTOMFOUND_TEXT";
	public const string ManualcureUiInconclusiveText = "MANUALCURE_UI_INCONCLUSIVE_TEXT";
	public const string ManualcureUiTreatmenttimeText = "MANUALCURE_UI_TREATMENTTIME_TEXT";
	public const string ManualcureUiQueuepositionText = "MANUALCURE_UI_QUEUEPOSITION_TEXT";
	public const string ManualcureUiDecideButtonText = "MANUALCURE_UI_DECIDE_BUTTON_TEXT";
	public const string ManualcureUiFoundSymptomsTitle = "MANUALCURE_UI_FOUND_SYMPTOMS_TITLE";
	public const string ManualcureUiAdvisorsTitle = "MANUALCURE_UI_ADVISORS_TITLE";
	public const string ManualcureUiAdvisorsNameAdvisor = "MANUALCURE_UI_ADVISORS_NAME_ADVISOR";
	public const string ManualcureUiAdvisorsNameSpecialist = "MANUALCURE_UI_ADVISORS_NAME_SPECIALIST";
	public const string ManualcureUiResultsAdvisorTitleText = "MANUALCURE_UI_RESULTS_ADVISOR_TITLE_TEXT";
	public const string ManualcureUiResultsAdvisorBodyText = "MANUALCURE_UI_RESULTS_ADVISOR_BODY_TEXT";
	public const string ManualcureUiDecisionAdvisorTitleText = "MANUALCURE_UI_DECISION_ADVISOR_TITLE_TEXT";
	public const string ManualcureUiDecisionAdvisorBodySymptomsText = "MANUALCURE_UI_DECISION_ADVISOR_BODY_SYMPTOMS_TEXT";
	public const string ManualcureUiDecisionAdvisorBodyNoSymptomsText = "MANUALCURE_UI_DECISION_ADVISOR_BODY_NO_SYMPTOMS_TEXT";
	public const string ManualcurePossibleDiagnosesHeadline = "MANUALCURE_POSSIBLE_DIAGNOSES_HEADLINE";
	public const string ManualcureDecidedGreatworkText = "MANUALCURE_DECIDED_GREATWORK_TEXT";
	public const string ManualcureDecidedOhnoText = "MANUALCURE_DECIDED_OHNO_TEXT";
	/// <summary>
	/// The BODY_ advisor lines are numbered per body area with two-digit suffixes. Head, lab,
	/// chest, abdomen, temp and throat have two each and general has one. The USELESS lines below
	/// run from 01 to 09. As constants they are unordered, so the caller chooses among them.
	/// </summary>
	public const string ManualcureAdvisorBodyHead01Text = "MANUALCURE_ADVISOR_BODY_HEAD_01_TEXT";
	public const string ManualcureAdvisorBodyHead02Text = "MANUALCURE_ADVISOR_BODY_HEAD_02_TEXT";
	public const string ManualcureAdvisorBodyLab01Text = "MANUALCURE_ADVISOR_BODY_LAB_01_TEXT";
	public const string ManualcureAdvisorBodyLab02Text = "MANUALCURE_ADVISOR_BODY_LAB_02_TEXT";
	public const string ManualcureAdvisorBodyChest01Text = "MANUALCURE_ADVISOR_BODY_CHEST_01_TEXT";
	public const string ManualcureAdvisorBodyChest02Text = "MANUALCURE_ADVISOR_BODY_CHEST_02_TEXT";
	public const string ManualcureAdvisorBodyGeneral01Text = "MANUALCURE_ADVISOR_BODY_GENERAL_01_TEXT";
	public const string ManualcureAdvisorBodyAbdomen01Text = "MANUALCURE_ADVISOR_BODY_ABDOMEN_01_TEXT";
	public const string ManualcureAdvisorBodyAbdomen02Text = "MANUALCURE_ADVISOR_BODY_ABDOMEN_02_TEXT";
	public const string ManualcureAdvisorBodyTemp01Text = "MANUALCURE_ADVISOR_BODY_TEMP_01_TEXT";
	public const string ManualcureAdvisorBodyTemp02Text = "MANUALCURE_ADVISOR_BODY_TEMP_02_TEXT";
	public const string ManualcureAdvisorBodyThroat01Text = "MANUALCURE_ADVISOR_BODY_THROAT_01_TEXT";
	public const string ManualcureAdvisorBodyThroat02Text = "MANUALCURE_ADVISOR_BODY_THROAT_02_TEXT";
	public const string ManualcureAdvisorUseless01Text = "MANUALCURE_ADVISOR_USELESS_01_TEXT";
	public const string ManualcureAdvisorUseless02Text = "MANUALCURE_ADVISOR_USELESS_02_TEXT";
	public const string ManualcureAdvisorUseless03Text = "MANUALCURE_ADVISOR_USELESS_03_TEXT";
	public const string ManualcureAdvisorUseless04Text = "MANUALCURE_ADVISOR_USELESS_04_TEXT";
	public const string ManualcureAdvisorUseless05Text = "MANUALCURE_ADVISOR_USELESS_05_TEXT";
	public const string ManualcureAdvisorUseless06Text = "MANUALCURE_ADVISOR_USELESS_06_TEXT";
	public const string ManualcureAdvisorUseless07Text = "MANUALCURE_ADVISOR_USELESS_07_TEXT";
	public const string ManualcureAdvisorUseless08Text = "MANUALCURE_ADVISOR_USELESS_08_TEXT";
	public const string ManualcureAdvisorUseless09Text = "MANUALCURE_ADVISOR_USELESS_09_TEXT";
	public const string ManualcureAdvisorCallspecialistText = "MANUALCURE_ADVISOR_CALLSPECIALIST_TEXT";
	public const string ManualcureAdvisorIllnessIsText = "MANUALCURE_ADVISOR_ILLNESS_IS_TEXT";
	public const string ManualcureAdvisorDiscoveredText = "MANUALCURE_ADVISOR_DISCOVERED_TEXT";

	// Trading UI
	public const string TradeOfferUiTitle = "TRADE_OFFER_UI_TITLE";
	// ReSharper disable once InconsistentNaming
	public const string TradeOfferUiOfferText = "TRADE_OFFER_UI_OFFER_TEXT";
	// ReSharper disable once InconsistentNaming
	public const string TradeOfferUiNoOfferText = "TRADE_OFFER_UI_NO_OFFER_TEXT";
	/// <summary>
	/// YOU_RECEIVE and YOU_GIVE label the two sides of an offer. OFFER_TEXT and NO_OFFER_TEXT are
	/// two separate entries. All of these values share TRADE_OFFER_UI_.
	/// </summary>
	public const string TradeOfferUiYouReceiveText = "TRADE_OFFER_UI_YOU_RECEIVE_TEXT";
	public const string TradeOfferUiYouGiveText = "TRADE_OFFER_UI_YOU_GIVE_TEXT";
	public const string TradeOfferUiGiveItemsButtonText = "TRADE_OFFER_UI_GIVE_ITEMS_BUTTON_TEXT";
	public const string TradeOfferUiTimerText = "TRADE_OFFER_UI_TIMER_TEXT";

	// Settings UI
	// ReSharper disable once InconsistentNaming
	public const string SettingsUiMusicText = "SETTINGS_UI_MUSIC_TEXT";
	/// <summary>
	/// The social account lines come in CONNECTED and NOT_CONNECTED pairs, one pair per service,
	/// three pairs in all. FB_PAGE is a lone fourth social key. Tabs end in _TAB and section
	/// headers in _SECTION.
	/// </summary>
	public const string SettingsUiSoundText = "SETTINGS_UI_SOUND_TEXT";
	public const string SettingsUiBackgroundMusicText = "SETTINGS_UI_BACKGROUND_MUSIC_TEXT";
	public const string SettingsUiTipsText = "SETTINGS_UI_TIPS_TEXT";
	public const string SettingsUiPlayerIdTitleText = "SETTINGS_UI_PLAYER_ID_TITLE_TEXT";
	public const string SettingsUiResetHospitalText = "SETTINGS_UI_RESET_HOSPITAL_TEXT";
	public const string SettingsUiRateUsText = "SETTINGS_UI_RATE_US_TEXT";
	public const string SettingsUiFbConnectedText = "SETTINGS_UI_FB_CONNECTED_TEXT";
	public const string SettingsUiFbNotConnectedText = "SETTINGS_UI_FB_NOT_CONNECTED_TEXT"; // Facebook connect available, but user is not connected yet to his FB account name
	public const string SettingsUiFbPageText = "SETTINGS_UI_FB_PAGE_TEXT";
	public const string SettingsUiGoogleConnectedText = "SETTINGS_UI_GOOGLE_CONNECTED_TEXT";
	public const string SettingsUiGoogleNotConnectedText = "SETTINGS_UI_GOOGLE_NOT_CONNECTED_TEXT"; // Play Games available, but user is not connected to his Google Play account
	public const string SettingsUiGamecenterConnectedText = "SETTINGS_UI_GAMECENTER_CONNECTED_TEXT";
	public const string SettingsUiGamecenterNotConnectedText = "SETTINGS_UI_GAMECENTER_NOT_CONNECTED_TEXT"; // Game Center available, but user is not connected to his Game Center account
	public const string SettingsUiAchievementsText = "SETTINGS_UI_ACHIEVEMENTS_TEXT";
	public const string SettingsUiTermsText = "SETTINGS_UI_TERMS_TEXT";
	public const string SettingsUiGeneralTab = "SETTINGS_UI_GENERAL_TAB";
	public const string SettingsUiLanguagesTab = "SETTINGS_UI_LANGUAGES_TAB";
	public const string SettingsUiGeneralSettingsSection = "SETTINGS_UI_GENERAL_SETTINGS_SECTION";
	public const string SettingsUiGameSettingsSection = "SETTINGS_UI_GAME_SETTINGS_SECTION";
	public const string SettingsUiSocialSettingsSection = "SETTINGS_UI_SOCIAL_SETTINGS_SECTION";

	// Block Purchase contents
	public const string BlockPurchaseUiTitle = "BLOCK_PURCHASE_UI_TITLE";
	/// <summary>
	/// MONEY_COST and BLUEPRINT_COST are two separate cost labels under BLOCK_PURCHASE_UI_.
	/// GET_BLUEPRINTS_TEXT and EXPAND_BUTTON complete the set.
	/// </summary>
	public const string BlockPurchaseUiMoneyCost = "BLOCK_PURCHASE_UI_MONEY_COST";
	public const string BlockPurchaseUiInfoText = "BLOCK_PURCHASE_UI_INFO_TEXT";
	public const string BlockPurchaseUiBlueprintCost = "BLOCK_PURCHASE_UI_BLUEPRINT_COST";
	public const string BlockPurchaseUiExpandButton = "BLOCK_PURCHASE_UI_EXPAND_BUTTON";
	public const string BlockPurchaseUiGetBlueprintsText = "BLOCK_PURCHASE_UI_GET_BLUEPRINTS_TEXT";

	// Staff info panel UI extras
	public const string LibraryUiStarthpText = "LIBRARY_UI_STARTHP_TEXT";
	/// <summary>
	/// These values start LIBRARY_UI_ even though the header above names the staff info panel. The
	/// five speed words from VERYFAST to VERYSLOW have no built-in order as constants, so mapping a
	/// rate to a word, and choosing the thresholds, is done by the reader.
	/// </summary>
	public const string LibraryUiHplosstimeText = "LIBRARY_UI_HPLOSSTIME_TEXT";
	public const string LibraryUiVeryfastText = "LIBRARY_UI_VERYFAST_TEXT";
	public const string LibraryUiFastText = "LIBRARY_UI_FAST_TEXT";
	public const string LibraryUiModerateText = "LIBRARY_UI_MODERATE_TEXT";
	public const string LibraryUiSlowText = "LIBRARY_UI_SLOW_TEXT";
	public const string LibraryUiVeryslowText = "LIBRARY_UI_VERYSLOW_TEXT";

	// Equipment dialog texts
	public const string EquipmentDescriptionText = "EQUIPMENT_DESCRIPTION_TEXT";
	/// <summary>
	/// All six values share EQUIPMENT_. ROOMEQUIPMENT and ROOMBOOSTER are two entries, and BROKEN,
	/// WRONGTYPE and CANNOTUNEQUIP cover three separate cases.
	/// </summary>
	public const string EquipmentRoomequipmentText = "EQUIPMENT_ROOMEQUIPMENT_TEXT";
	public const string EquipmentRoomboosterText = "EQUIPMENT_ROOMBOOSTER_TEXT";
	public const string EquipmentBrokenText = "EQUIPMENT_BROKEN_TEXT";
	public const string EquipmentWrongtypeText = "EQUIPMENT_WRONGTYPE_TEXT";
	public const string EquipmentCannotunequipText = "EQUIPMENT_CANNOTUNEQUIP_TEXT";

	// System related keys
	public const string SystemLeavehospitalName = "SYSTEM_LEAVEHOSPITAL_NAME";
	public const string SystemLeavehospitalDesc = "SYSTEM_LEAVEHOSPITAL_DESC";
	/// <summary>
	/// LoadingPhasesKeys at the end of this class shares the SYSTEM_LOADING_ stem and adds PHASE_0
	/// to PHASE_4. It has five entries, so valid indices are 0 to 4. This key has no phase number
	/// and is a different entry from all five.
	/// </summary>
	public const string SystemLoadingText = "SYSTEM_LOADING_TEXT"; // "Loading", replaced with live data during load process
	public const string SystemLoggedoutText = "SYSTEM_LOGGEDOUT_TEXT";
	public const string SystemLogtofacebookText = "SYSTEM_LOGTOFACEBOOK_TEXT";
	public const string SystemServermaintenanceText = "SYSTEM_SERVERMAINTENANCE_TEXT";
	public const string SystemCantconnectText = "SYSTEM_CANTCONNECT_TEXT";
	public const string SystemUpdateavailableText = "SYSTEM_UPDATEAVAILABLE_TEXT";
	public const string SystemDifferentdeviceText = "SYSTEM_DIFFERENTDEVICE_TEXT";
	/// <summary>
	/// The reset pair uses the same NAME and DESC shape as the leave-hospital pair above.
	/// </summary>
	public const string SystemResethospitalName = "SYSTEM_RESETHOSPITAL_NAME";
	public const string SystemResethospitalDesc = "SYSTEM_RESETHOSPITAL_DESC";
	/// <summary>
	/// The on and off labels are two entries under SYSTEM_OPTION_TURNED_. A toggle label reads one
	/// or the other.
	/// </summary>
	public const string SystemOptionTurnedOn = "SYSTEM_OPTION_TURNED_ON";
	public const string SystemOptionTurnedOff = "SYSTEM_OPTION_TURNED_OFF";
	/// <summary>
	/// The connection-lost texts share SYSTEM_CONNECTION_LOST_. RESTART_WIFI, RESTART_GAME and
	/// CONTACT_US are separate SYSTEM_ entries beside them.
	/// </summary>
	public const string SystemConnectionLostHeadline = "SYSTEM_CONNECTION_LOST_HEADLINE";
	public const string SystemConnectionLostIssuesText = "SYSTEM_CONNECTION_LOST_ISSUES_TEXT";
	public const string SystemConnectionLostTryagainText = "SYSTEM_CONNECTION_LOST_TRYAGAIN_TEXT";
	public const string SystemRestartWifiText = "SYSTEM_RESTART_WIFI_TEXT";
	public const string SystemRestartGameText = "SYSTEM_RESTART_GAME_TEXT";
	public const string SystemContactUsText = "SYSTEM_CONTACT_US_TEXT";

	// Rate us prompt keys
	public const string RateusQuestionEnjoyingName = "RATEUS_QUESTION_ENJOYING_NAME";
	/// <summary>
	/// This is the second group of RATEUS_ keys, following the four button keys near the top of the
	/// class. It holds two questions, ENJOYING and RATEUS, each with NAME and DESC, plus a
	/// maybe-later button and a thank-you text.
	/// </summary>
	public const string RateusQuestionEnjoyingDesc = "RATEUS_QUESTION_ENJOYING_DESC";
	public const string RateusQuestionRateusName = "RATEUS_QUESTION_RATEUS_NAME";
	public const string RateusQuestionRateusDesc = "RATEUS_QUESTION_RATEUS_DESC";
	public const string RateusButtonMaybelaterText = "RATEUS_BUTTON_MAYBELATER_TEXT";
	public const string RateusThankyouText = "RATEUS_THANKYOU_TEXT";

	// Used for contact us dialog (feedback panel)
	public const string FeedbackDialogInfo = "FEEDBACK_DIALOG_INFO";
	public const string FeedbackDialogSendButtonLabel = "FEEDBACK_DIALOG_SEND_BUTTON_LABEL";

	// Startup welcome message window
	public const string UiWelcomebackWelcometitleText = "UI_WELCOMEBACK_WELCOMETITLE_TEXT";
	/// <summary>
	/// Per their notes, the visit, healed and failed labels follow a number. Each translation
	/// should therefore read naturally after a count, for example 12 followed by the visits label.
	/// </summary>
	public const string UiWelcomebackYouhavebeenawayText = "UI_WELCOMEBACK_YOUHAVEBEENAWAY_TEXT"; // "You have been away for a X days"
	public const string UiWelcomebackPatientstatsHeader = "UI_WELCOMEBACK_PATIENTSTATS_HEADER"; // Your Patient Treatment
	public const string UiWelcomebackPatientVisitsText = "UI_WELCOMEBACK_PATIENT_VISITS_TEXT"; // Visits, number before
	public const string UiWelcomebackPatientCuredText = "UI_WELCOMEBACK_PATIENT_CURED_TEXT"; // Healed, number before
	public const string UiWelcomebackPatientFailedText = "UI_WELCOMEBACK_PATIENT_FAILED_TEXT"; // Failed, number before
	public const string UiWelcomebackReputationstatsHeader = "UI_WELCOMEBACK_REPUTATIONSTATS_HEADER"; // Your Hospital Rep
	public const string UiWelcomebackReputationGainedText = "UI_WELCOMEBACK_REPUTATION_GAINED_TEXT"; // +X, amount gained
	public const string UiWelcomebackReputationLostText = "UI_WELCOMEBACK_REPUTATION_LOST_TEXT"; // -X, amount lost

	// Quests window
	public const string UiQuestsMaintitleText = "UI_QUESTS_MAINTITLE_TEXT";
	/// <summary>
	/// All values share UI_QUESTS_. The tab keys contain _TAB_, and NOACTIVE and NOACTIVEDAILY are
	/// separate empty-state entries.
	/// </summary>
	public const string UiQuestsButtonclaimrewardsText = "UI_QUESTS_BUTTONCLAIMREWARDS_TEXT";
	public const string UiQuestsButtonclaimgiveitemsText = "UI_QUESTS_BUTTONCLAIMGIVEITEMS_TEXT";
	public const string UiQuestsNoactiveText = "UI_QUESTS_NOACTIVE_TEXT";
	public const string UiQuestsNoactivedailyDesc = "UI_QUESTS_NOACTIVEDAILY_DESC";
	public const string UiQuestsClaimnewquestText = "UI_QUESTS_CLAIMNEWQUEST_TEXT";
	public const string UiQuestsGiftText = "UI_QUESTS_GIFT_TEXT";
	public const string UiQuestsRemainingtimeText = "UI_QUESTS_REMAININGTIME_TEXT";
	public const string UiQuestsPanelFunInfoText = "UI_QUESTS_PANEL_FUN_INFO_TEXT";
	public const string UiQuestsTabDailyTasksText = "UI_QUESTS_TAB_DAILY_TASKS_TEXT";
	public const string UiQuestsTabGeneralTasksText = "UI_QUESTS_TAB_GENERAL_TASKS_TEXT";
	public const string UiQuestsTabTutorialText = "UI_QUESTS_TAB_TUTORIAL_TEXT";
	public const string UiQuestsNoQuestsText = "UI_QUESTS_NO_QUESTS_TEXT";
	public const string UiQuestsDailyChallengeInfoText = "UI_QUESTS_DAILY_CHALLENGE_INFO_TEXT";
	public const string UiQuestsCompletedText = "UI_QUESTS_COMPLETED_TEXT";

	// Player level window
	public const string UiPlayerlevelXptonextText = "UI_PLAYERLEVEL_XPTONEXT_TEXT"; // "to next lvl"
	/// <summary>
	/// The XP-to-next and unlocked-next texts share UI_PLAYERLEVEL_.
	/// </summary>
	public const string UiPlayerlevelUnlockednextText = "UI_PLAYERLEVEL_UNLOCKEDNEXT_TEXT";

	// Player Reputation window
	public const string UiPlayerrepReputationHeadline = "UI_PLAYERREP_REPUTATION_HEADLINE"; // Player Reputation
	/// <summary>
	/// There are five NEEDS_ keys covering toilets, cafe, drinks, benches and aesthetics, plus
	/// NEEDS_NONE for nothing left to do. Each is its own entry under UI_PLAYERREP_.
	/// </summary>
	public const string UiPlayerrepHappyforrewardHeadline = "UI_PLAYERREP_HAPPYFORREWARD_HEADLINE"; // For highest reward, patients need to be at least
	public const string UiPlayerrepPatientsexpectHeadline = "UI_PLAYERREP_PATIENTSEXPECT_HEADLINE"; // Patients expect
	public const string UiPlayerrepNeedsNoneText = "UI_PLAYERREP_NEEDS_NONE_TEXT"; // You're Done
	public const string UiPlayerrepNeedsToiletsText = "UI_PLAYERREP_NEEDS_TOILETS_TEXT";
	public const string UiPlayerrepNeedsCafeText = "UI_PLAYERREP_NEEDS_CAFE_TEXT";
	public const string UiPlayerrepNeedsDrinksText = "UI_PLAYERREP_NEEDS_DRINKS_TEXT";
	public const string UiPlayerrepNeedsBenchesText = "UI_PLAYERREP_NEEDS_BENCHES_TEXT";
	public const string UiPlayerrepNeedsAestheticsText = "UI_PLAYERREP_NEEDS_AESTHETICS_TEXT";

	// Library UI
	public const string UiLibraryLibraryHeadline = "UI_LIBRARY_LIBRARY_HEADLINE";
	/// <summary>
	/// The two tab keys end _NAME. The column labels for admitted, cured, died and cure rate each
	/// end _TEXT.
	/// </summary>
	public const string UiLibraryTabStatsName = "UI_LIBRARY_TAB_STATS_NAME";
	public const string UiLibraryTabLibraryName = "UI_LIBRARY_TAB_LIBRARY_NAME";
	public const string UiLibraryOverallcureHeadline = "UI_LIBRARY_OVERALLCURE_HEADLINE";
	public const string UiLibraryIllnessText = "UI_LIBRARY_ILLNESS_TEXT";
	public const string UiLibraryAdmittedText = "UI_LIBRARY_ADMITTED_TEXT";
	public const string UiLibraryCuredText = "UI_LIBRARY_CURED_TEXT";
	public const string UiLibraryDiedText = "UI_LIBRARY_DIED_TEXT";
	public const string UiLibraryCurerateText = "UI_LIBRARY_CURERATE_TEXT";
	public const string UiLibraryNotdiscoveredIllnessText = "UI_LIBRARY_NOTDISCOVERED_ILLNESS_TEXT";

	// Shop UI
	public const string UiShopTabPremiumText = "UI_SHOP_TAB_PREMIUM_TEXT";
	/// <summary>
	/// There are five shop tabs under UI_SHOP_TAB_. The PROP_ keys at the end describe how prop
	/// effects apply, and the bin one has its own text.
	/// </summary>
	public const string UiShopTabPropsText = "UI_SHOP_TAB_PROPS_TEXT";
	public const string UiShopTabUtilityText = "UI_SHOP_TAB_UTILITY_TEXT";
	public const string UiShopTabTreatmentText = "UI_SHOP_TAB_TREATMENT_TEXT";
	public const string UiShopTabDiagnosticText = "UI_SHOP_TAB_DIAGNOSTIC_TEXT";
	public const string UiShopLimitedTimeOfferText = "UI_SHOP_LIMITED_TIME_OFFER_TEXT"; // Limited Time Offer! Ends in x days, x hours, x minutes, x seconds.
	public const string UiShopRoomBuildingTimeLabel = "UI_SHOP_ROOM_BUILDING_TIME_LABEL"; // Shop Room Building Time-label
	public const string UiShopRoomBuiltNumberLabel = "UI_SHOP_ROOM_BUILT_NUMBER_LABEL"; // Shop Number of Rooms Built-label
	public const string UiShopPropBinEffect = "UI_SHOP_PROP_BIN_EFFECT"; // Drop garbage in it and it will disappear more quickly
	public const string UiShopPropEffectOnUse = "UI_SHOP_PROP_EFFECT_ON_USE"; // Effects are applied when object is used
	public const string UiShopPropEffectPassive = "UI_SHOP_PROP_EFFECT_PASSIVE"; // Effects are applied automatically in room range

	// GiftBox UI
	public const string UiGiftboxGiftboxesHeadline = "UI_GIFTBOX_GIFTBOXES_HEADLINE";
	/// <summary>
	/// The four gift box keys share UI_GIFTBOX_.
	/// </summary>
	public const string UiGiftboxOpenText = "UI_GIFTBOX_OPEN_TEXT";
	public const string UiGiftboxTaptoopenText = "UI_GIFTBOX_TAPTOOPEN_TEXT";
	public const string UiGiftboxReadyText = "UI_GIFTBOX_READY_TEXT";

	// Adding new room process
	public const string UiRoomselectTimeText = "UI_ROOMSELECT_TIME_TEXT";
	/// <summary>
	/// Room selection labels cover time, income, capacity, upgrade and queue. The QUEUE_ variants
	/// have their own DRAG_INFO and EMPTY_INFO entries.
	/// </summary>
	public const string UiRoomselectIncomeText = "UI_ROOMSELECT_INCOME_TEXT";
	public const string UiRoomselectCapacityText = "UI_ROOMSELECT_CAPACITY_TEXT";
	public const string UiRoomselectUpgradeText = "UI_ROOMSELECT_UPGRADE_TEXT";
	public const string UiRoomselectQueueText = "UI_ROOMSELECT_QUEUE_TEXT";
	public const string UiRoomselectQueueDragInfo = "UI_ROOMSELECT_QUEUE_DRAG_INFO";
	public const string UiRoomselectQueueEmptyInfo = "UI_ROOMSELECT_QUEUE_EMPTY_INFO";

	// Room upgrades
	public const string UiRoomupgradeTreatmenttimeText = "UI_ROOMUPGRADE_TREATMENTTIME_TEXT";
	/// <summary>
	/// The upgrade panel labels share UI_ROOMUPGRADE_, and INPROGRESS is the entry for an upgrade
	/// already running.
	/// </summary>
	public const string UiRoomupgradeIncomeperpatientText = "UI_ROOMUPGRADE_INCOMEPERPATIENT_TEXT";
	public const string UiRoomupgradeUpgradetimeText = "UI_ROOMUPGRADE_UPGRADETIME_TEXT";
	public const string UiRoomupgradeUpgradecostText = "UI_ROOMUPGRADE_UPGRADECOST_TEXT";
	public const string UiRoomupgradeBlueprintsText = "UI_ROOMUPGRADE_BLUEPRINTS_TEXT";
	public const string UiRoomupgradeInprogressText = "UI_ROOMUPGRADE_INPROGRESS_TEXT";


	// New Illness found Notice UI
	public const string UiIllnessfoundNewconditionHeadline = "UI_ILLNESSFOUND_NEWCONDITION_HEADLINE";
	/// <summary>
	/// The new-condition notice has two headlines and two body labels under UI_ILLNESSFOUND_.
	/// </summary>
	public const string UiIllnessfoundRequiresHeadline = "UI_ILLNESSFOUND_REQUIRES_HEADLINE";
	public const string UiIllnessfoundConditionNameText = "UI_ILLNESSFOUND_CONDITION_NAME_TEXT";
	public const string UiIllnessfoundDescriptionText = "UI_ILLNESSFOUND_DESCRIPTION_TEXT";

	// Staff Selection UI
	public const string UiStaffselectionHospitalstaffHeadline = "UI_STAFFSELECTION_HOSPITALSTAFF_HEADLINE";
	/// <summary>
	/// The GOTO, ASSIGN and UNASSIGN button labels share UI_STAFFSELECTION_BUTTON_.
	/// </summary>
	public const string UiStaffselectionButtonGotoText = "UI_STAFFSELECTION_BUTTON_GOTO_TEXT";
	public const string UiStaffselectionButtonAssignText = "UI_STAFFSELECTION_BUTTON_ASSIGN_TEXT";
	public const string UiStaffselectionButtonUnassignText = "UI_STAFFSELECTION_BUTTON_UNASSIGN_TEXT";

	// Employee list UI
	public const string UiHiringlistHiringlistHeadline = "UI_HIRINGLIST_HIRINGLIST_HEADLINE";
	/// <summary>
	/// The hiring list keys share UI_HIRINGLIST_. TOOMANYHIRED ends in _MESSAGE rather than _TEXT.
	/// </summary>
	public const string UiHiringlistListrefreshesinText = "UI_HIRINGLIST_LISTREFRESHESIN_TEXT";
	public const string UiHiringlistButtonInstantrefreshText = "UI_HIRINGLIST_BUTTON_INSTANTREFRESH_TEXT";
	public const string UiHiringlistButtonHireText = "UI_HIRINGLIST_BUTTON_HIRE_TEXT";
	public const string UiHiringlistToomanyhiredMessage = "UI_HIRINGLIST_TOOMANYHIRED_MESSAGE";
	public const string UiHiringlistRefreshInfoText = "UI_HIRINGLIST_REFRESH_INFO_TEXT";

	// Reputation Rankup UI
	public const string UiReplevelRankupHeadline = "UI_REPLEVEL_RANKUP_HEADLINE";
	/// <summary>
	/// Three rank-up texts share UI_REPLEVEL_.
	/// </summary>
	public const string UiReplevelCongratsText = "UI_REPLEVEL_CONGRATS_TEXT";
	public const string UiReplevelHigherexpectText = "UI_REPLEVEL_HIGHEREXPECT_TEXT";

	// Special Request UI
	public const string UiSpecrequestSpecialrequestHeadline = "UI_SPECREQUEST_SPECIALREQUEST_HEADLINE"; // Special Request
	/// <summary>
	/// SUCCESS and SUCCESS2 are two separate result entries. Per its note, the first carries a
	/// percentage slot.
	/// </summary>
	public const string UiSpecrequestButtonGotostoreText = "UI_SPECREQUEST_BUTTON_GOTOSTORE_TEXT";
	public const string UiSpecrequestButtonGivecuresText = "UI_SPECREQUEST_BUTTON_GIVECURES_TEXT";
	public const string UiSpecrequestResultSuccessText = "UI_SPECREQUEST_RESULT_SUCCESS_TEXT"; // You've got xx% chance now...
	public const string UiSpecrequestResultSuccess2Text = "UI_SPECREQUEST_RESULT_SUCCESS2_TEXT";

	// Ambulance UI
	public const string UiAmbulanceTitleText = "UI_AMBULANCE_TITLE_TEXT";
	/// <summary>
	/// The ambulance and helicopter screens share the shape TITLE, GAMEPLAY_LOCKED,
	/// READY_INFO_TITLE, LOCKED_INFO_TITLE and LOCKED_INFO_TEXT. The ambulance adds a ready info
	/// text, a ready button, and status and timer keys. The helicopter instead adds VIP score,
	/// visited rooms and cures required.
	/// </summary>
	public const string UiAmbulanceGameplayLockedText = "UI_AMBULANCE_GAMEPLAY_LOCKED_TEXT";
	public const string UiAmbulanceReadyInfoTitle = "UI_AMBULANCE_READY_INFO_TITLE";
	public const string UiAmbulanceReadyInfoText = "UI_AMBULANCE_READY_INFO_TEXT";
	public const string UiAmbulanceReadyButtonText = "UI_AMBULANCE_READY_BUTTON_TEXT";
	public const string UiAmbulanceLockedInfoTitle = "UI_AMBULANCE_LOCKED_INFO_TITLE";
	public const string UiAmbulanceLockedInfoText = "UI_AMBULANCE_LOCKED_INFO_TEXT";
	public const string UiAmbulanceStatusOnAssignmentText = "UI_AMBULANCE_STATUS_ON_ASSIGNMENT_TEXT";
	public const string UiAmbulanceStatusReadyText = "UI_AMBULANCE_STATUS_READY_TEXT";
	public const string UiAmbulanceStatusLockedText = "UI_AMBULANCE_STATUS_LOCKED_TEXT";
	public const string UiAmbulanceStatusTrackingPatientText = "UI_AMBULANCE_STATUS_TRACKING_PATIENT_TEXT";
	public const string UiAmbulanceArrivingTimerText = "UI_AMBULANCE_ARRIVING_TIMER_TEXT";
	public const string UiAmbulanceRefuelingText = "UI_AMBULANCE_REFUELING_TEXT";
	public const string UiAmbulanceRefuelingTimerText = "UI_AMBULANCE_REFUELING_TIMER_TEXT";

	// Helicopter UI
	public const string UiHelicopterTitleText = "UI_HELICOPTER_TITLE_TEXT";
	public const string UiHelicopterGameplayLockedText = "UI_HELICOPTER_GAMEPLAY_LOCKED_TEXT";
	public const string UiHelicopterReadyInfoTitle = "UI_HELICOPTER_READY_INFO_TITLE";
	public const string UiHelicopterLockedInfoTitle = "UI_HELICOPTER_LOCKED_INFO_TITLE";
	public const string UiHelicopterLockedInfoText = "UI_HELICOPTER_LOCKED_INFO_TEXT";
	public const string UiHelicopterVipscoreText = "UI_HELICOPTER_VIPSCORE_TEXT";
	public const string UiHelicopterVisitedroomsText = "UI_HELICOPTER_VISITEDROOMS_TEXT";
	public const string UiHelicopterCuresrequiredText = "UI_HELICOPTER_CURESREQUIRED_TEXT";

	// Medical Store UI
	public const string UiMedicalStoreTitle = "UI_MEDICAL_STORE_TITLE";
	/// <summary>
	/// The store title and its two tab titles share UI_MEDICAL_STORE_, along with a sold-out label.
	/// </summary>
	public const string UiMedicalStoreDailyTabTitle = "UI_MEDICAL_STORE_DAILY_TAB_TITLE";
	public const string UiMedicalStoreSupplyTabTitle = "UI_MEDICAL_STORE_SUPPLY_TAB_TITLE";
	public const string UiMedicalStoreItemSoldOutText = "UI_MEDICAL_STORE_ITEM_SOLD_OUT_TEXT";

	// Research UI
	public const string UiResearchTitleText = "UI_RESEARCH_TITLE_TEXT";
	/// <summary>
	/// The research keys share UI_RESEARCH_. LOCKED_PREREQUISITE and RECIPE_INCOMPLETE are two
	/// separate blocking messages.
	/// </summary>
	public const string UiResearchInfoText = "UI_RESEARCH_INFO_TEXT";
	public const string UiResearchTechTreeTitleText = "UI_RESEARCH_TECH_TREE_TITLE_TEXT";
	public const string UiResearchLockedPrerequisiteText = "UI_RESEARCH_LOCKED_PREREQUISITE_TEXT";
	public const string UiResearchRecipeIncompleteText = "UI_RESEARCH_RECIPE_INCOMPLETE_TEXT";
	public const string UiResearchSuccessfulText = "UI_RESEARCH_SUCCESSFUL_TEXT";
	public const string UiResearchNoEnergyText = "UI_RESEARCH_NO_ENERGY_TEXT";
	public const string UiResearchInventoryText = "UI_RESEARCH_INVENTORY_TEXT";
	public const string UiResearchButtonGoText = "UI_RESEARCH_BUTTON_GO_TEXT";
	public const string UiResearchRefillText = "UI_RESEARCH_REFILL_TEXT";
	public const string UiResearchHistoryText = "UI_RESEARCH_HISTORY_TEXT";
	public const string UiResearchCompleteTitle = "UI_RESEARCH_COMPLETE_TITLE";

	// Crafting UI
	public const string UiCraftingBoosterLabTitleText = "UI_CRAFTING_BOOSTER_LAB_TITLE_TEXT"; // Booster Lab
	/// <summary>
	/// Each of the two production buildings, BOOSTER_LAB and PHARMA_FACTORY, has TITLE and INFO
	/// keys. The slot keys READY, COLLECT and ADD_SLOT and the two time labels carry no building
	/// word in their values.
	/// </summary>
	public const string UiCraftingBoosterLabInfoText = "UI_CRAFTING_BOOSTER_LAB_INFO_TEXT"; // The Booster Lab is a special environment allowing for various treatment items to be created o
	public const string UiCraftingPharmaFactoryTitleText = "UI_CRAFTING_PHARMA_FACTORY_TITLE_TEXT"; // Pharma Factory
	public const string UiCraftingPharmaFactoryInfoText = "UI_CRAFTING_PHARMA_FACTORY_INFO_TEXT"; // The Pharma Factory is an industrial factory for treatmentwhich allows for various sp
	public const string UiCraftingInfoButtonText = "UI_CRAFTING_INFO_BUTTON_TEXT"; // Info
	public const string UiCraftingInfoRequiredText = "UI_CRAFTING_INFO_REQUIRED_TEXT"; // Required lab level
	public const string UiCraftingSlotReadyText = "UI_CRAFTING_SLOT_READY_TEXT";
	public const string UiCraftingSlotCollectText = "UI_CRAFTING_SLOT_COLLECT_TEXT";
	public const string UiCraftingSlotAddSlotText = "UI_CRAFTING_SLOT_ADD_SLOT_TEXT";
	public const string UiCraftingDeliveryTimeText = "UI_CRAFTING_DELIVERY_TIME_TEXT";
	public const string UiCraftingProductionTimeText = "UI_CRAFTING_PRODUCTION_TIME_TEXT";

	// Booster UI keys
	public const string UiGlobalTimedBoostersTitle = "UI_GLOBAL_TIMED_BOOSTERS_TITLE";
	/// <summary>
	/// TIMED and INSTANT boosters have separate titles. NO_STAFF_ENERGY_LOSS and
	/// NO_PATIENT_HAPPINESS_LOSS are two separate effect lines under UI_GLOBAL_BOOSTERS_.
	/// </summary>
	public const string UiGlobalInstantBoostersTitle = "UI_GLOBAL_INSTANT_BOOSTERS_TITLE";
	public const string UiGlobalEffectsCurrentEffectsTitle = "UI_GLOBAL_EFFECTS_CURRENT_EFFECTS_TITLE";
	public const string UiGlobalBoostersNoStaffEnergyLossText = "UI_GLOBAL_BOOSTERS_NO_STAFF_ENERGY_LOSS_TEXT";
	public const string UiGlobalBoostersNoPatientHappinessLossText = "UI_GLOBAL_BOOSTERS_NO_PATIENT_HAPPINESS_LOSS_TEXT";
	public const string UiGlobalBoostersEffectsTitle = "UI_GLOBAL_BOOSTERS_EFFECTS_TITLE";
	public const string UiGlobalBoostersAffectedIllnessesTitle = "UI_GLOBAL_BOOSTERS_AFFECTED_ILLNESSES_TITLE";
	public const string UiGlobalBoostersAffectedPatientsTitle = "UI_GLOBAL_BOOSTERS_AFFECTED_PATIENTS_TITLE";
	public const string UiGlobalBoostersApplyButtonLabel = "UI_GLOBAL_BOOSTERS_APPLY_BUTTON_LABEL";
	public const string UiGlobalBoostersPerTreatmentText = "UI_GLOBAL_BOOSTERS_PER_TREATMENT_TEXT";
	public const string UiGlobalBoostersDurationText = "UI_GLOBAL_BOOSTERS_DURATION_TEXT";
	public const string UiGlobalBoostersFreeSlotText = "UI_GLOBAL_BOOSTERS_FREE_SLOT_TEXT";
	public const string UiGlobalBoostersApplyBoosterText = "UI_GLOBAL_BOOSTERS_APPLY_BOOSTER_TEXT";
	public const string UiGlobalBoostersNoBoostersActive = "UI_GLOBAL_BOOSTERS_NO_BOOSTERS_ACTIVE"; // No boosters are currently active

	// UIs for new patient overview and manual cure system
	public const string UiPatientOverviewPatientListTitle = "UI_PATIENT_OVERVIEW_PATIENT_LIST_TITLE";
	/// <summary>
	/// The three patient overview keys share UI_PATIENT_OVERVIEW_.
	/// </summary>
	public const string UiPatientOverviewMassCuresText = "UI_PATIENT_OVERVIEW_MASS_CURES_TEXT";
	public const string UiPatientOverviewUseCuresText = "UI_PATIENT_OVERVIEW_USE_CURES_TEXT";

	// City UI
	public const string UiCityLocalLeaderboardTitleText = "UI_CITY_LOCAL_LEADERBOARD_TITLE_TEXT";
	/// <summary>
	/// UiGlobalLeaderboardInfoText sits with the city keys, but its value starts UI_GLOBAL_ rather
	/// than UI_CITY_. A prefix search for UI_CITY_ misses it.
	/// </summary>
	public const string UiCityGlobalLeaderboardText = "UI_CITY_GLOBAL_LEADERBOARD_TEXT";
	public const string UiCityGlobalLeaderboardTabText = "UI_CITY_GLOBAL_LEADERBOARD_TAB_TEXT";
	public const string UiCityFbFriendsText = "UI_CITY_FB_FRIENDS_TEXT";
	public const string UiCityReturnText = "UI_CITY_RETURN_TEXT";
	public const string UiCityVisitText = "UI_CITY_VISIT_TEXT";
	public const string UiGlobalLeaderboardInfoText = "UI_GLOBAL_LEADERBOARD_INFO_TEXT";

	// Leaderboard Task UI
	public const string UiCitySpecialPatientTimerTitleText = "UI_CITY_SPECIAL_PATIENT_TIMER_TITLE_TEXT"; // Wanted: (patient) from (hospital)
	/// <summary>
	/// The special patient task keys share UI_CITY_SPECIAL_PATIENT_. Their VIP helicopter
	/// counterparts are further down under UI_CITY_VIP_PATIENT_.
	/// </summary>
	public const string UiCitySpecialPatientSendButtonText = "UI_CITY_SPECIAL_PATIENT_SEND_BUTTON_TEXT"; // Send Ambulance For Supercure
	public const string UiCitySpecialPatientAmbulanceSent = "UI_CITY_SPECIAL_PATIENT_AMBULANCE_SENT"; // Ambulance Sent 2 min ago
	public const string UiCitySpecialPatientNoAmbulances = "UI_CITY_SPECIAL_PATIENT_NO_AMBULANCES"; // No Ambulances

	// League UI
	public const string UiLeaguesTitleText = "UI_LEAGUES_TITLE_TEXT";
	/// <summary>
	/// CONNECT_TO_FB_INFO_TEXT and CONNECT_TO_FB_BUTTON_LABEL carry the same note but are separate
	/// entries, one an info text and one a button label. The five BONUS_ keys name league bonuses.
	/// </summary>
	public const string UiLeaguesMyLeagueText = "UI_LEAGUES_MY_LEAGUE_TEXT";
	public const string UiLeaguesRankTitleText = "UI_LEAGUES_RANK_TITLE_TEXT";
	public const string UiLeaguesDivisionsTitleText = "UI_LEAGUES_DIVISIONS_TITLE_TEXT";
	public const string UiLeaguesPromotionInfoText = "UI_LEAGUES_PROMOTION_INFO_TEXT"; // Promotion = least 3 more wins and top 10 in division...
	public const string UiLeaguesConnectToFbInfoText = "UI_LEAGUES_CONNECT_TO_FB_INFO_TEXT"; // Play with your Facebook friends in weekly races for 
	public const string UiLeaguesConnectToFbButtonLabel = "UI_LEAGUES_CONNECT_TO_FB_BUTTON_LABEL"; // Play with your Facebook friends in weekly races for 
	public const string UiLeaguesPlayerNameTitleText = "UI_LEAGUES_PLAYER_NAME_TITLE_TEXT"; // Player Name
	public const string UiLeaguesRelegationZoneText = "UI_LEAGUES_RELEGATION_ZONE_TEXT"; // Relegation Zone
	public const string UiLeaguesPromotionZoneText = "UI_LEAGUES_PROMOTION_ZONE_TEXT"; // Promotion 
	public const string UiLeaguesRemainingTimeText = "UI_LEAGUES_REMAINING_TIME_TEXT"; // Remaining time
	public const string UiLeaguesYourLeagueText = "UI_LEAGUES_YOUR_LEAGUE_TEXT"; // Your League
	public const string UiLeaguesBonusExtraGiftBoxCoinsText = "UI_LEAGUES_BONUS_EXTRA_GIFT_BOX_COINS_TEXT"; // Extra Gift Box coins
	public const string UiLeaguesBonusStaffEnergyText = "UI_LEAGUES_BONUS_STAFF_ENERGY_TEXT"; // Staff Energy Resistance
	public const string UiLeaguesBonusPatientHappinessText = "UI_LEAGUES_BONUS_PATIENT_HAPPINESS_TEXT"; // Patient Happiness Resistance
	public const string UiLeaguesBonusMoneyStorageText = "UI_LEAGUES_BONUS_MONEY_STORAGE_TEXT"; // Money Storage Capacity
	public const string UiLeaguesBonusBetterLoginText = "UI_LEAGUES_BONUS_BETTER_LOGIN_TEXT"; // Better Login Gifts
	public const string UiLeaguesRewardsPanelTitle = "UI_LEAGUES_REWARDS_PANEL_TITLE";

	// Events UI
	public const string UiEventsTitleText = "UI_EVENTS_TITLE_TEXT";
	/// <summary>
	/// The four event screen titles share UI_EVENTS_ and end _TITLE_TEXT.
	/// </summary>
	public const string UiEventsTasksTitleText = "UI_EVENTS_TASKS_TITLE_TEXT";
	public const string UiEventsRewardsTitleText = "UI_EVENTS_REWARDS_TITLE_TEXT";
	public const string UiEventsLeaderboardTitleText = "UI_EVENTS_LEADERBOARD_TITLE_TEXT";

	public const string UiEventsRankRewardsText = "UI_EVENTS_RANK_REWARDS_TEXT"; // Rank Rewards
	/// <summary>
	/// The rank and score labels share UI_EVENTS_. UNRANKED is the entry for a player with no rank.
	/// </summary>
	public const string UiEventsYourRankText = "UI_EVENTS_YOUR_RANK_TEXT"; // Your Rank
	public const string UiEventsYourScoreText = "UI_EVENTS_YOUR_SCORE_TEXT"; // Your Score
	public const string UiEventsUnrankedText = "UI_EVENTS_UNRANKED_TEXT"; // Unranked
	public const string UiEventsNextBonusText = "UI_EVENTS_NEXT_BONUS_TEXT"; // Next bonus
	public const string UiEventsPatientsTargetText = "UI_EVENTS_PATIENTS_TARGET_TEXT";

	public const string UiEventsItemsTargetText = "UI_EVENTS_ITEMS_TARGET_TEXT";
	/// <summary>
	/// Each event task kind, items and patients, has both a TARGET_TEXT and a TASK_DESC entry.
	/// UI_EVENTS_TASKS_DESC is a separate general heading.
	/// </summary>
	public const string UiEventsItemsTaskDesc = "UI_EVENTS_ITEMS_TASK_DESC"; // Send items to your friend's hospitals
	public const string UiEventsPatientsTaskDesc = "UI_EVENTS_PATIENTS_TASK_DESC"; // Cure your friend's patients by using the Medical Access Network
	public const string UiEventsTasksDesc = "UI_EVENTS_TASKS_DESC"; // Event Tasks

	public const string UiEventsForEachText = "UI_EVENTS_FOR_EACH_TEXT"; // for each
	public const string UiEventsComingSoonText = "UI_EVENTS_COMING_SOON_TEXT";
	/// <summary>
	/// COMING_SOON, STARTS_IN, PARTICIPATION_INFO, REGISTRATION_CLOSED and PARTICIPATE_BUTTON are
	/// separate entries for the stages before and at entry.
	/// </summary>
	public const string UiEventsStartsInText = "UI_EVENTS_STARTS_IN_TEXT"; // Starts in x
	public const string UiEventsParticipationInfoText = "UI_EVENTS_PARTICIPATION_INFO_TEXT";
	public const string UiEventsRegistrationClosedText = "UI_EVENTS_REGISTRATION_CLOSED_TEXT";
	public const string UiEventsParticipateButtonText = "UI_EVENTS_PARTICIPATE_BUTTON_TEXT";

	public const string UiEventsPatientGroupText = "UI_EVENTS_PATIENT_GROUP_TEXT"; // FRIENDS x3
	/// <summary>
	/// Per the notes, these two texts name a patient group, with the group label and count shown in
	/// the examples.
	/// </summary>
	public const string UiEventsAmbulanceSentForGroup = "UI_EVENTS_AMBULANCE_SENT_FOR_GROUP"; // Ambulance sent for FRIENDS x3

	// CITY EVENT GROUPS
	public const string UiEventsGroupsTitle = "UI_EVENTS_GROUPS_TITLE";
	/// <summary>
	/// The city event group keys share UI_EVENTS_. GROUPS_TITLE and the three group texts are
	/// listed here.
	/// </summary>
	public const string UiEventsSendAmbulanceGroupText = "UI_EVENTS_SEND_AMBULANCE_GROUP_TEXT";
	public const string UiEventsAmbulanceCureGroupsText = "UI_EVENTS_AMBULANCE_CURE_GROUPS_TEXT";
	public const string UiEventsGroupPatientsComingText = "UI_EVENTS_GROUP_PATIENTS_COMING_TEXT";

	public const string UiEventsPatientsLeftText = "UI_EVENTS_PATIENTS_LEFT_TEXT";
	// CITY EVENT GROUPS END

	// Events - Progression UI
	public const string UiEventRewardsTitleText = "UI_EVENT_REWARDS_TITLE_TEXT";
	/// <summary>
	/// These values use UI_EVENT_ in the singular, while the event keys above use UI_EVENTS_. A
	/// prefix search for one misses the other.
	/// </summary>
	public const string UiEventRewardsSubtitleText = "UI_EVENT_REWARDS_SUBTITLE_TEXT";

	// VIP Patients
	public const string UiCityVipPatientHelicopterSent = "UI_CITY_VIP_PATIENT_HELICOPTER_SENT"; // Helicopter Sent x minutes ago
	/// <summary>
	/// These are the helicopter counterparts to the ambulance keys in the leaderboard task group,
	/// following the same SENT and NO_ shape under UI_CITY_VIP_PATIENT_.
	/// </summary>
	public const string UiCityVipPatientNoHelicopters = "UI_CITY_VIP_PATIENT_NO_HELICOPTERS"; // No Helicopters

	// Beauty UI
	public const string UiBeautyHeadline = "UI_BEAUTY_HEADLINE";
	/// <summary>
	/// The numbered beauty level names and descriptions are not constants here. They live in the
	/// BeautyLevelNames and BeautyLevelDescriptions lists at the end of the class. These five keys
	/// are only the panel's own texts.
	/// </summary>
	public const string UiBeautyLevelsHeadline = "UI_BEAUTY_LEVELS_HEADLINE";
	public const string UiBeautyBonusIncomeText = "UI_BEAUTY_BONUS_INCOME_TEXT";
	public const string UiBeautyInfoText = "UI_BEAUTY_INFO_TEXT";
	public const string UiBeautyMaxLevelInfoText = "UI_BEAUTY_MAX_LEVEL_INFO_TEXT";

	// Notification Texts, used by Notification Manager
	public const string NotificationsNotification = "NOTIFICATIONS_NOTIFICATION"; // Notification, title
	/// <summary>
	/// There are two title keys and nine message keys under NOTIFICATIONS_. Each message ends _TEXT
	/// except PREMIUM_SALE_ENDING, which also ends _TEXT but separates its words with underscores.
	/// </summary>
	public const string NotificationsDreamhospitalHeadline = "NOTIFICATIONS_DREAMHOSPITAL_HEADLINE"; // Dream Hospital, title
	public const string NotificationsPatientsneedyouText = "NOTIFICATIONS_PATIENTSNEEDYOU_TEXT";
	public const string NotificationsBuildingfinishedText = "NOTIFICATIONS_BUILDINGFINISHED_TEXT";
	public const string NotificationsHospitalneedsyouText = "NOTIFICATIONS_HOSPITALNEEDSYOU_TEXT";
	public const string NotificationsCollectincomeText = "NOTIFICATIONS_COLLECTINCOME_TEXT";
	public const string NotificationsSuppliesarrivedText = "NOTIFICATIONS_SUPPLIESARRIVED_TEXT";
	public const string NotificationsCraftingarrivedText = "NOTIFICATIONS_CRAFTINGARRIVED_TEXT";
	public const string NotificationsResearchfinishedText = "NOTIFICATIONS_RESEARCHFINISHED_TEXT";
	public const string NotificationsViparrivedText = "NOTIFICATIONS_VIPARRIVED_TEXT";
	public const string NotificationsPremiumSaleEndingText = "NOTIFICATIONS_PREMIUM_SALE_ENDING_TEXT";

	// Change name UI
	public const string GenericAlertPlayerNameInvalid = "GENERIC_ALERT_PLAYER_NAME_INVALID";
	/// <summary>
	/// GenericAlertPlayerNameInvalid belongs to this group but uses the GENERIC_ALERT_ stem. The
	/// PLAYER_NAME_ keys near the end of the class cover too-short names and invalid characters.
	/// </summary>
	public const string NameChangeUiDialogInfoText = "NAME_CHANGE_UI_DIALOG_INFO_TEXT";
	public const string NameChangeUiDialogPlaceholderText = "NAME_CHANGE_UI_DIALOG_PLACEHOLDER_TEXT";
	public const string NameChangeUiDialogTitleText = "NAME_CHANGE_UI_DIALOG_TITLE_TEXT";

	// PaintShopUi section GUIDS
	public const string PaintShopTitle = "PAINT_SHOP_TITLE";
	/// <summary>
	/// The paint shop UI keys share PAINT_SHOP_. There are three tabs, for inside floors, inside
	/// walls and outside walls, plus preview, apply and buy buttons.
	/// </summary>
	public const string PaintShopDescription = "PAINT_SHOP_DESCRIPTION";
	public const string PaintShopInsideFloorsTab = "PAINT_SHOP_INSIDE_FLOORS_TAB";
	public const string PaintShopInsideWallsTab = "PAINT_SHOP_INSIDE_WALLS_TAB";
	public const string PaintShopOutsideWallsTab = "PAINT_SHOP_OUTSIDE_WALLS_TAB";
	public const string PaintShopPreviewButton = "PAINT_SHOP_PREVIEW_BUTTON";
	public const string PaintShopApplyButton = "PAINT_SHOP_APPLY_BUTTON";
	public const string PaintShopBuyButton = "PAINT_SHOP_BUY_BUTTON";
	public const string PaintShopAppliedText = "PAINT_SHOP_APPLIED_TEXT";
	public const string PaintShopSpecialPack = "PAINT_SHOP_SPECIAL_PACK";

	// PaintShop names
	public const string FloorBasic = "FLOOR_BASIC";
	/// <summary>
	/// The surface names have no PAINT_SHOP_ stem; the surface word is the prefix. FLOOR_ has eight
	/// colours, WALL_ four and OUTER_ four, each with two Halloween variants. A search of the
	/// translation data must use those three prefixes.
	/// </summary>
	public const string FloorLightBlue = "FLOOR_LIGHT_BLUE";
	public const string FloorGreen = "FLOOR_GREEN";
	public const string FloorLightPink = "FLOOR_LIGHT_PINK";
	public const string FloorPink = "FLOOR_PINK";
	public const string FloorPurple = "FLOOR_PURPLE";
	public const string FloorRed = "FLOOR_RED";
	public const string FloorYellow = "FLOOR_YELLOW";
	public const string WallBasic = "WALL_BASIC";
	public const string WallPink = "WALL_PINK";
	public const string WallLightBlue = "WALL_LIGHT_BLUE";
	public const string WallYellow = "WALL_YELLOW";
	public const string OuterBasic = "OUTER_BASIC";
	public const string OuterPink = "OUTER_PINK";
	public const string OuterBlue = "OUTER_BLUE";
	public const string OuterGreen = "OUTER_GREEN";
	/// <summary>
	/// The seasonal variants are numbered 1 and 2, without zero padding, as FLOOR_HALLOWEEN_1
	/// shows.
	/// </summary>
	public const string WallHalloween1 = "WALL_HALLOWEEN_1";
	public const string WallHalloween2 = "WALL_HALLOWEEN_2";
	public const string OuterHalloween1 = "OUTER_HALLOWEEN_1";
	public const string OuterHalloween2 = "OUTER_HALLOWEEN_2";
	public const string FloorHalloween1 = "FLOOR_HALLOWEEN_1";
	public const string FloorHalloween2 = "FLOOR_HALLOWEEN_2";

	// Inbox with rewards window keys
	public const string InboxTabOffers = "INBOX_TAB_OFFERS";
	/// <summary>
	/// The three inbox tabs share INBOX_TAB_. The detailed tutorial keys that follow are separate
	/// constants, not part of the TutorialKeys dictionary.
	/// </summary>
	public const string InboxTabMessages = "INBOX_TAB_MESSAGES";
	public const string InboxTabTutorial = "INBOX_TAB_TUTORIAL";
	public const string DetailedTutorialPatientsTitle = "DETAILED_TUTORIAL_PATIENTS_TITLE";
	/// <summary>
	/// Each detailed tutorial topic has a _TITLE key and pages numbered from 0 without padding.
	/// Patients have pages 0 to 4, advanced patients 0 to 3, and patient needs 0 to 3. Staff has 0
	/// to 5, advanced staff 0 to 4, and prop effects 0 to 3. Cures have 0 to 5, gear 0 to 3, and
	/// research 0 to 6.
	/// </summary>
	public const string DetailedTutorialPatients0 = "DETAILED_TUTORIAL_PATIENTS_0";
	public const string DetailedTutorialPatients1 = "DETAILED_TUTORIAL_PATIENTS_1";
	public const string DetailedTutorialPatients2 = "DETAILED_TUTORIAL_PATIENTS_2";
	public const string DetailedTutorialPatients3 = "DETAILED_TUTORIAL_PATIENTS_3";
	public const string DetailedTutorialPatients4 = "DETAILED_TUTORIAL_PATIENTS_4";
	public const string DetailedTutorialPatientsAdvancedTitle = "DETAILED_TUTORIAL_PATIENTS_ADVANCED_TITLE";
	public const string DetailedTutorialPatientsAdvanced0 = "DETAILED_TUTORIAL_PATIENTS_ADVANCED_0";
	public const string DetailedTutorialPatientsAdvanced1 = "DETAILED_TUTORIAL_PATIENTS_ADVANCED_1";
	public const string DetailedTutorialPatientsAdvanced2 = "DETAILED_TUTORIAL_PATIENTS_ADVANCED_2";
	public const string DetailedTutorialPatientsAdvanced3 = "DETAILED_TUTORIAL_PATIENTS_ADVANCED_3";
	public const string DetailedTutorialPatientNeedsTitle = "DETAILED_TUTORIAL_PATIENT_NEEDS_TITLE";
	public const string DetailedTutorialPatientNeeds0 = "DETAILED_TUTORIAL_PATIENT_NEEDS_0";
	public const string DetailedTutorialPatientNeeds1 = "DETAILED_TUTORIAL_PATIENT_NEEDS_1";
	public const string DetailedTutorialPatientNeeds2 = "DETAILED_TUTORIAL_PATIENT_NEEDS_2";
	public const string DetailedTutorialPatientNeeds3 = "DETAILED_TUTORIAL_PATIENT_NEEDS_3";
	public const string DetailedTutorialStaffTitle = "DETAILED_TUTORIAL_STAFF_TITLE";
	public const string DetailedTutorialStaff0 = "DETAILED_TUTORIAL_STAFF_0";
	public const string DetailedTutorialStaff1 = "DETAILED_TUTORIAL_STAFF_1";
	public const string DetailedTutorialStaff2 = "DETAILED_TUTORIAL_STAFF_2";
	public const string DetailedTutorialStaff3 = "DETAILED_TUTORIAL_STAFF_3";
	public const string DetailedTutorialStaff4 = "DETAILED_TUTORIAL_STAFF_4";
	public const string DetailedTutorialStaff5 = "DETAILED_TUTORIAL_STAFF_5";
	public const string DetailedTutorialStaffAdvancedTitle = "DETAILED_TUTORIAL_STAFF_ADVANCED_TITLE";
	/// <summary>
	/// As plain constants, these pages give no page count at runtime. A caller showing a topic has
	/// to list its pages itself, unlike the step lists in TutorialKeys, where Count gives the
	/// number of steps.
	/// </summary>
	public const string DetailedTutorialStaffAdvanced0 = "DETAILED_TUTORIAL_STAFF_ADVANCED_0";
	public const string DetailedTutorialStaffAdvanced1 = "DETAILED_TUTORIAL_STAFF_ADVANCED_1";
	public const string DetailedTutorialStaffAdvanced2 = "DETAILED_TUTORIAL_STAFF_ADVANCED_2";
	public const string DetailedTutorialStaffAdvanced3 = "DETAILED_TUTORIAL_STAFF_ADVANCED_3";
	public const string DetailedTutorialStaffAdvanced4 = "DETAILED_TUTORIAL_STAFF_ADVANCED_4";
	public const string DetailedTutorialPropEffectsTitle = "DETAILED_TUTORIAL_PROP_EFFECTS_TITLE";
	public const string DetailedTutorialPropEffects0 = "DETAILED_TUTORIAL_PROP_EFFECTS_0";
	public const string DetailedTutorialPropEffects1 = "DETAILED_TUTORIAL_PROP_EFFECTS_1";
	public const string DetailedTutorialPropEffects2 = "DETAILED_TUTORIAL_PROP_EFFECTS_2";
	public const string DetailedTutorialPropEffects3 = "DETAILED_TUTORIAL_PROP_EFFECTS_3";
	public const string DetailedTutorialCuresTitle = "DETAILED_TUTORIAL_CURES_TITLE";
	public const string DetailedTutorialCures0 = "DETAILED_TUTORIAL_CURES_0";
	public const string DetailedTutorialCures1 = "DETAILED_TUTORIAL_CURES_1";
	public const string DetailedTutorialCures2 = "DETAILED_TUTORIAL_CURES_2";
	public const string DetailedTutorialCures3 = "DETAILED_TUTORIAL_CURES_3";
	public const string DetailedTutorialCures4 = "DETAILED_TUTORIAL_CURES_4";
	public const string DetailedTutorialCures5 = "DETAILED_TUTORIAL_CURES_5";
	public const string DetailedTutorialGearTitle = "DETAILED_TUTORIAL_GEAR_TITLE";
	public const string DetailedTutorialGear0 = "DETAILED_TUTORIAL_GEAR_0";
	public const string DetailedTutorialGear1 = "DETAILED_TUTORIAL_GEAR_1";
	public const string DetailedTutorialGear2 = "DETAILED_TUTORIAL_GEAR_2";
	public const string DetailedTutorialGear3 = "DETAILED_TUTORIAL_GEAR_3";
	public const string DetailedTutorialResearchTitle = "DETAILED_TUTORIAL_RESEARCH_TITLE";
	public const string DetailedTutorialResearch0 = "DETAILED_TUTORIAL_RESEARCH_0";
	public const string DetailedTutorialResearch1 = "DETAILED_TUTORIAL_RESEARCH_1";
	public const string DetailedTutorialResearch2 = "DETAILED_TUTORIAL_RESEARCH_2";
	public const string DetailedTutorialResearch3 = "DETAILED_TUTORIAL_RESEARCH_3";
	public const string DetailedTutorialResearch4 = "DETAILED_TUTORIAL_RESEARCH_4";
	public const string DetailedTutorialResearch5 = "DETAILED_TUTORIAL_RESEARCH_5";
	public const string DetailedTutorialResearch6 = "DETAILED_TUTORIAL_RESEARCH_6";

	// Achievement names
	public const string AchievementsCurePatients = "ACHIEVEMENTS_CURE_PATIENTS";
	/// <summary>
	/// Most values start ACHIEVEMENTS_, but AchievementPlaceBenches starts ACHIEVEMENT_ without the
	/// S. A prefix search for ACHIEVEMENTS_ misses it. BUILD_3_GPS and BUILD_3_LABS embed the
	/// number 3 in the key.
	/// </summary>
	public const string AchievementsCureSpecialPatients = "ACHIEVEMENTS_CURE_SPECIAL_PATIENTS";
	public const string AchievementsCureVipPatients = "ACHIEVEMENTS_CURE_VIP_PATIENTS";
	public const string AchievementsDiagnosePatients = "ACHIEVEMENTS_DIAGNOSE_PATIENTS";
	public const string AchievementsVendingMachineCoins = "ACHIEVEMENTS_VENDING_MACHINE_COINS";
	public const string AchievementsExpandHospital = "ACHIEVEMENTS_EXPAND_HOSPITAL";
	public const string AchievementsOpenBox = "ACHIEVEMENTS_OPEN_BOX";
	public const string AchievementsHireStaff = "ACHIEVEMENTS_HIRE_STAFF";
	public const string AchievementsEquipRooms = "ACHIEVEMENTS_EQUIP_ROOMS";
	public const string AchievementsEquipStaff = "ACHIEVEMENTS_EQUIP_STAFF";
	public const string AchievementsBuild3Gps = "ACHIEVEMENTS_BUILD_3_GPS";
	public const string AchievementsBuild3Labs = "ACHIEVEMENTS_BUILD_3_LABS";
	public const string AchievementPlaceBenches = "ACHIEVEMENT_PLACE_BENCHES";

	// Infomessages visitor mode
	public const string InfomessagesErrorVisitingText = "INFOMESSAGES_ERROR_VISITING_TEXT";

	// Link to social network infomessages (mainly errors and sometimes success message)
	public const string InfomessagesLinkedtofbText = "INFOMESSAGES_LINKEDTOFB_TEXT"; // "You are now linked to your Facebook account x1. Enjoy!"
	/// <summary>
	/// The account-linking keys come as a set without a service word plus a set with _GOOGLE
	/// appended. ALREADYLINKED, SUCCESSFULLY_LINKED, LINKING_CANCELLED, ERROR_LINKING_LATER and
	/// ERROR_LINKING each have both forms. The notes show the x1 slot for the account name.
	/// </summary>
	public const string InfomessagesLinkedtogoogleText = "INFOMESSAGES_LINKEDTOGOOGLE_TEXT"; // "You are now linked to your Google Plus account x1. Enjoy!"
	public const string InfomessagesHospitalexistsTitle = "INFOMESSAGES_HOSPITALEXISTS_TITLE"; // "Account already linked"
	public const string InfomessagesHospitalAlreadylinkedText = "INFOMESSAGES_HOSPITAL_ALREADYLINKED_TEXT";
	public const string InfomessagesSuccessfullyLinkedText = "INFOMESSAGES_SUCCESSFULLY_LINKED_TEXT"; // "You are now successfully linked to Facebook account x1. Enjoy!"
	public const string InfomessagesLinkingCancelledText = "INFOMESSAGES_LINKING_CANCELLED_TEXT";
	public const string InfomessagesErrorLinkingLaterText = "INFOMESSAGES_ERROR_LINKING_LATER_TEXT";
	public const string InfomessagesErrorLinkingText = "INFOMESSAGES_ERROR_LINKING_TEXT";
	public const string InfomessagesHospitalAlreadylinkedGoogleText = "INFOMESSAGES_HOSPITAL_ALREADYLINKED_GOOGLE_TEXT"; // "This hospital is already linked to a Google Plus account"
	public const string InfomessagesSuccessfullyLinkedGoogleText = "INFOMESSAGES_SUCCESSFULLY_LINKED_GOOGLE_TEXT"; // "You are now successfully linked to Google account x1. Enjoy!"
	public const string InfomessagesLinkingCancelledGoogleText = "INFOMESSAGES_LINKING_CANCELLED_GOOGLE_TEXT";
	public const string InfomessagesErrorLinkingLaterGoogleText = "INFOMESSAGES_ERROR_LINKING_LATER_GOOGLE_TEXT";
	public const string InfomessagesErrorLinkingGoogleText = "INFOMESSAGES_ERROR_LINKING_GOOGLE_TEXT";
	public const string InfomessagesInfoLinkingGoogleText = "INFOMESSAGES_INFO_LINKING_GOOGLE_TEXT";

	// Facebook Friend invite system info
	public const string InfomessagesErrorInvitingfriendsText = "INFOMESSAGES_ERROR_INVITINGFRIENDS_TEXT";
	/// <summary>
	/// The invite keys cover three outcomes, error, cancelled and sent, each with its own entry.
	/// </summary>
	public const string InfomessagesInviteCancelledText = "INFOMESSAGES_INVITE_CANCELLED_TEXT";
	public const string InfomessagesInvitesSentText = "INFOMESSAGES_INVITES_SENT_TEXT";

	// Used when player provides feedback
	public const string InfomessagesThankyouforFeedbackText = "INFOMESSAGES_THANKYOUFOR_FEEDBACK_TEXT";

	// Used when player begins game from scratch
	public const string InfomessagesResetConfirmTitle = "INFOMESSAGES_RESET_CONFIRM_TITLE"; // Reset Confirmation
	// Replace x1 with typecode (dsvhookym or similar)
	public const string InfomessagesResetTypecodeText = "INFOMESSAGES_RESET_TYPECODE_TEXT"; // Type in 1: "x1", or Press "Cancel" to return.
	/// <summary>
	/// The cancelled and confirmed texts complete the reset flow begun by the title and type-code
	/// keys above.
	/// </summary>
	public const string InfomessagesResetCancelledText = "INFOMESSAGES_RESET_CANCELLED_TEXT";
	public const string InfomessagesResetConfirmedText = "INFOMESSAGES_RESET_CONFIRMED_TEXT";

	// Crafting factory info dialogs
	// x1 replaced by time, x2 by quantity
	public const string InfomessagesCraftingInprogressText = "INFOMESSAGES_CRAFTING_INPROGRESS_TEXT"; // "The factory has no free production slots. Please come back in (x1*x2)!"
	/// <summary>
	/// Per the note above, x1 and x2 are the time and quantity slots. INSUFFICIENT_INGREDIENTS and
	/// INSUFFICIENT_STORAGE are separate keys even though their notes read as two halves of one
	/// message.
	/// </summary>
	public const string InfomessagesCraftingInsufficientIngredientsText = "INFOMESSAGES_CRAFTING_INSUFFICIENT_INGREDIENTS_TEXT"; // "(X1 over here not enough resources...)",
	public const string InfomessagesCraftingInsufficientStorageText = "INFOMESSAGES_CRAFTING_INSUFFICIENT_STORAGE_TEXT"; // "... or the warehouse is too full...)"
	public const string InfomessagesStoreNotenoughitemsText = "INFOMESSAGES_STORE_NOTENOUGHITEMS_TEXT"; // "Unable to purchase SOMETHING - "Not enough items" window, also warehouse upgrade alert

	// Warehouse auctions and item purchasing
	public const string InfomessagesWarehouseOrdercorrectitemText = "INFOMESSAGES_WAREHOUSE_ORDERCORRECTITEM_TEXT"; // Requested incorrect item from auction
	/// <summary>
	/// Storage-full and too-many-ordered carry the same note but are separate entries under
	/// INFOMESSAGES_WAREHOUSE_.
	/// </summary>
	public const string InfomessagesWarehouseStorageisfullText = "INFOMESSAGES_WAREHOUSE_STORAGEISFULL_TEXT"; // What you deserve for being selfish
	public const string InfomessagesWarehouseToomanyorderedText = "INFOMESSAGES_WAREHOUSE_TOOMANYORDERED_TEXT"; // What you deserve for being selfish

	// After payment has been verified successfully by Google Play / Apple App Store
	public const string InfomessagesDiamondPurchaseCompletedText = "INFOMESSAGES_DIAMOND_PURCHASE_COMPLETED_TEXT";
	/// <summary>
	/// The completed and failed purchase texts are two entries under
	/// INFOMESSAGES_DIAMOND_PURCHASE_.
	/// </summary>
	public const string InfomessagesDiamondPurchaseFailedText = "INFOMESSAGES_DIAMOND_PURCHASE_FAILED_TEXT";

	public const string PremiumsaleMoreText = "PREMIUMSALE_MORE_TEXT"; // X1% MORE ART ATTACK
	/// <summary>
	/// Three premium stems appear in this class: PREMIUMSALE_ here, with the words run together,
	/// PREMIUM_SUB_ for the subscription keys below, and PREMIUM_SHOP_ for the packs above. A
	/// search must cover all three.
	/// </summary>
	public const string PremiumsaleExpiresText = "PREMIUMSALE_EXPIRES_TEXT"; // SALE EXPIRES IN X1 DAYS, OR X2H
	public const string PremiumSubName = "PREMIUM_SUB_NAME"; // Hospital Gold Pass
	public const string PremiumSubDailyText = "PREMIUM_SUB_DAILY_TEXT"; // 1 Daily Bonus 
	public const string PremiumSubWeekText = "PREMIUM_SUB_WEEK_TEXT"; // 6 weeks left
	public const string PremiumSubSubscribedText = "PREMIUM_SUB_SUBSCRIBED_TEXT"; // Gold Hospital Pass Subscribed
	public const string PremiumSubPurchaseInfoText = "PREMIUM_SUB_PURCHASE_INFO_TEXT";
	public const string PremiumSubSubscribeButton = "PREMIUM_SUB_SUBSCRIBE_BUTTON";
	public const string PremiumSubSubscriptionTitle = "PREMIUM_SUB_SUBSCRIPTION_TITLE"; // Hospital Gold Pass $9.99

	// Rewarded video UI
	public const string RvWatchNowText = "RV_WATCH_NOW_TEXT";
	/// <summary>
	/// Rewarded-video keys use the RV_ stem, as do the offer lists at the end of the class, such as
	/// RV_BLUEPRINT_OFFER_ and RV_DIAMOND_OFFER_. The CLAIM_ALL keys here are separate from the
	/// RV_CLAIM_ALL_OFFER_ list entries.
	/// </summary>
	public const string RvSpeedupTimeText = "RV_SPEEDUP_TIME_TEXT";
	public const string RvDiamondBonusText = "RV_DIAMOND_BONUS_TEXT";
	public const string RvDiamondBonusDescText = "RV_DIAMOND_BONUS_DESC_TEXT";
	public const string RvAddedToWhGenericText = "RV_ADDED_TO_WH_GENERIC_TEXT";
	public const string RvBlueprintDescText = "RV_BLUEPRINT_DESC_TEXT";
	public const string RvStaffStatsBoostText = "RV_STAFF_STATS_BOOST_TEXT"; // A random stat has been upgraded by 1 point
	public const string RvWatchAdTitleText = "RV_WATCH_AD_TITLE_TEXT"; // Watch Ad For
	public const string RvNextRvTimeText = "RV_NEXT_RV_TIME_TEXT"; // Next Random Gift is in 
	public const string RvNextOfferText = "RV_NEXT_OFFER_TEXT"; // New Special Offer available in
	public const string RvClaimAllText = "RV_CLAIM_ALL_TEXT"; // CLAIM ALL
	public const string RvClaimAllTitleText = "RV_CLAIM_ALL_TITLE_TEXT"; // Options
	public const string RvClaimAllInfoText = "RV_CLAIM_ALL_INFO_TEXT"; // Other claim options become available here when you have claimable gifts
	public const string RvClaimAllCannotClaimText = "RV_CLAIM_ALL_CANNOT_CLAIM_TEXT"; // Nothing to claim! CAN"T CLAIM ALL
	public const string RvSpecialOfferText = "RV_SPECIAL_OFFER_TEXT"; // Special Offer

	// Levelup UI
	public const string LevelupUiCongratsText = "LEVELUP_UI_CONGRATS_TEXT";
	/// <summary>
	/// LEVELUP_UI_MAXLEVEL and HOSPITAL_MAXLEVEL are separate max-level texts with different stems.
	/// </summary>
	public const string LevelupUiMaxlevelText = "LEVELUP_UI_MAXLEVEL_TEXT"; // Maximum level reached
	public const string HospitalMaxlevelText = "HOSPITAL_MAXLEVEL_TEXT"; // Hospital max level reached

	/// <summary>
	/// The three ITEMS_ keys cover owning, a full warehouse and selling. Their notes show the slots
	/// each text carries.
	/// </summary>
	public const string ItemsYouownText = "ITEMS_YOUOWN_TEXT"; // You'll now have this item and will get a notice when yours is used up!
	public const string ItemsPurchaseWarehousefullText = "ITEMS_PURCHASE_WAREHOUSEFULL_TEXT"; // (quantity) - Warehouse is full, cannot purchase more
	public const string ItemsSellText = "ITEMS_SELL_TEXT"; // Hi! I'm here to sell (quantity) (name) for (cost) diamonds

	// No money/diamonds dialog
	public const string NoMoneyInfoText = "NO_MONEY_INFO_TEXT";
	/// <summary>
	/// The no-money and no-diamonds texts are two separate entries.
	/// </summary>
	public const string NoDiamondsInfoText = "NO_DIAMONDS_INFO_TEXT";

	// New patient dialog
	public const string IllnessNewShowmeText = "ILLNESS_NEW_SHOWME_TEXT";

	// Warehouse item purchase generic message 1
	public const string DialogPurchaseXForYText = "DIALOG_PURCHASE_X_FOR_Y_TEXT"; // Purchase (quantity) for *YOU*Y*Y with *MONEY*M*M for *DIAMONDS*D*D?
	/// <summary>
	/// The purchase question and its confirmation title are two separate DIALOG_ entries.
	/// </summary>
	public const string DialogConfirmPurchaseText = "DIALOG_CONFIRM_PURCHASE_TEXT"; // Confirm Purchase

	// Popup button when skipping tutorial
	public const string SkipTutorialTitle = "SKIP_TUTORIAL_TITLE"; // Confirm skip
	/// <summary>
	/// Skipping the tutorial uses three entries under SKIP_TUTORIAL_: title, body text and button.
	/// </summary>
	public const string SkipTutorialText = "SKIP_TUTORIAL_TEXT"; // This will skip all future parts of tutorial
	public const string SkipTutorialButtonText = "SKIP_TUTORIAL_BUTTON_TEXT"; // SKIP TUTORIAL

	// Tip dialog text labels for all tips and instructions
	public const string GeneralTipText = "GENERAL_TIP_TEXT"; // TIP
	/// <summary>
	/// GeneralTipText is the TIP heading. The GENERAL_TIPS_ and PLACEMENT_TIPS_ keys are tip
	/// bodies, ten of them keyed by what is being placed. The TIPS_0 to TIPS_19 loading tips are a
	/// separate set in LoadingTipsKeys at the end of the class, with 20 entries and indices 0 to
	/// 19.
	/// </summary>
	public const string GeneralTipsPackageArrived = "GENERAL_TIPS_PACKAGE_ARRIVED";
	public const string GeneralTipsSpeedupTreatment = "GENERAL_TIPS_SPEEDUP_TREATMENT";
	public const string PlacementTipsBench = "PLACEMENT_TIPS_BENCH";
	public const string PlacementTipsDecor = "PLACEMENT_TIPS_DECOR";
	public const string PlacementTipsToilet = "PLACEMENT_TIPS_TOILET";
	public const string PlacementTipsCafe = "PLACEMENT_TIPS_CAFE";
	public const string PlacementTipsCloset = "PLACEMENT_TIPS_CLOSET";
	public const string PlacementTipsGp = "PLACEMENT_TIPS_GP";
	public const string PlacementTipsReception = "PLACEMENT_TIPS_RECEPTION";
	public const string PlacementTipsPharmacy = "PLACEMENT_TIPS_PHARMACY";
	public const string PlacementTipsVending = "PLACEMENT_TIPS_VENDING";
	public const string PlacementTipsBin = "PLACEMENT_TIPS_BIN";

	// Other keys:
	public const string BuyNowButtonLabel = "BUY_NOW_BUTTON_LABEL";

	/// <summary>
	/// These three badge texts have no group header, like BuyNowButtonLabel just above. Each is its
	/// own entry.
	/// </summary>
	public const string DoubleValueText = "DOUBLE_VALUE_TEXT";
	public const string BestValueText = "BEST_VALUE_TEXT";
	public const string SaleTitle = "SALE_TITLE";

	// Daily Streak Window Keys
	public const string DailyStreakTitle = "DAILY_STREAK_TITLE";
	/// <summary>
	/// The seven daily streak texts share DAILY_STREAK_. GRACEDAYS and GRACEUSED are separate
	/// entries.
	/// </summary>
	public const string DailyStreakMessageText = "DAILY_STREAK_MESSAGE_TEXT";
	public const string DailyStreakDaysremainingText = "DAILY_STREAK_DAYSREMAINING_TEXT";
	public const string DailyStreakNextiteminText = "DAILY_STREAK_NEXTITEMIN_TEXT";
	public const string DailyStreakGracedaysText = "DAILY_STREAK_GRACEDAYS_TEXT";
	public const string DailyStreakGraceusedText = "DAILY_STREAK_GRACEUSED_TEXT";
	public const string DailyStreakRewardclaimedText = "DAILY_STREAK_REWARDCLAIMED_TEXT";

	public const string PlayerNameTooShortText = "PLAYER_NAME_TOO_SHORT_TEXT";
	/// <summary>
	/// The two name validation messages share PLAYER_NAME_. The invalid-name alert for the
	/// change-name dialog uses a different key higher up.
	/// </summary>
	public const string PlayerNameInvalidCharactersText = "PLAYER_NAME_INVALID_CHARACTERS_TEXT";


	// Tutorial Texts
	public static Dictionary<int, List<string>> TutorialKeys = new Dictionary<int, List<string>>() {
		{ // Intro
			0, new List<string>() {
				"TUTORIAL_0_0", "TUTORIAL_0_1", "TUTORIAL_0_2", "TUTORIAL_0_3", "TUTORIAL_0_4", "TUTORIAL_0_5", "TUTORIAL_0_6", "TUTORIAL_0_7", "TUTORIAL_0_8", "TUTORIAL_0_9",
				"TUTORIAL_0_10", "TUTORIAL_0_11", "TUTORIAL_0_12", "TUTORIAL_0_13", "TUTORIAL_0_14", "TUTORIAL_0_15", "TUTORIAL_0_16"
			}
		},
		// Patient info
		{
			1, new List<string>() {
				"TUTORIAL_1_0", "TUTORIAL_1_1", "TUTORIAL_1_2", "TUTORIAL_1_3", "TUTORIAL_1_4", "TUTORIAL_1_5", "TUTORIAL_1_6", "TUTORIAL_1_7", "TUTORIAL_1_8", "TUTORIAL_1_9", "TUTORIAL_1_10", "TUTORIAL_1_11", "TUTORIAL_1_12", "TUTORIAL_1_13", "TUTORIAL_1_14"
			}
		},
		// Staff info
		{
			2, new List<string>() {
				"TUTORIAL_2_0", "TUTORIAL_2_1", "TUTORIAL_2_2", "TUTORIAL_2_3", "TUTORIAL_2_4"
			}
		},
		// Replace doctor
		{
			3, new List<string>() {
				"TUTORIAL_3_0", "TUTORIAL_3_1", "TUTORIAL_3_2", "TUTORIAL_3_3", "TUTORIAL_3_4", "TUTORIAL_3_5", "TUTORIAL_3_6", "TUTORIAL_3_7", "TUTORIAL_3_8", "TUTORIAL_3_9", "TUTORIAL_3_10", "TUTORIAL_3_11", "TUTORIAL_3_12", "TUTORIAL_3_13", "TUTORIAL_3_14", "TUTORIAL_3_15"
			}
		},
		// Manual cures
		{
			4, new List<string>() {
				"TUTORIAL_4_0", "TUTORIAL_4_1", "TUTORIAL_4_2", "TUTORIAL_4_3", "TUTORIAL_4_4", "TUTORIAL_4_5", "TUTORIAL_4_6", "TUTORIAL_4_7", "TUTORIAL_4_8", "TUTORIAL_4_9", "TUTORIAL_4_10", "TUTORIAL_4_11", "TUTORIAL_4_12", "TUTORIAL_4_13"
			}
		},
		// Pre research
		{
			5, new List<string>() {
				"TUTORIAL_5_0", "TUTORIAL_5_1", "TUTORIAL_5_2", "TUTORIAL_5_3", "TUTORIAL_5_4", "TUTORIAL_5_5", "TUTORIAL_5_6", "TUTORIAL_5_7", "TUTORIAL_5_8", "TUTORIAL_5_9", "TUTORIAL_5_10", "TUTORIAL_5_11", "TUTORIAL_5_12", "TUTORIAL_5_13", "TUTORIAL_5_14", "TUTORIAL_5_15"
			}
		},
		// Research
		{
			6, new List<string>() {
				"TUTORIAL_6_0", "TUTORIAL_6_1", "TUTORIAL_6_2", "TUTORIAL_6_3", "TUTORIAL_6_4", "TUTORIAL_6_5", "TUTORIAL_6_6", "TUTORIAL_6_7", "TUTORIAL_6_8", "TUTORIAL_6_9", "TUTORIAL_6_10", "TUTORIAL_6_11", "TUTORIAL_6_12", "TUTORIAL_6_13", "TUTORIAL_6_14", "TUTORIAL_6_15", "TUTORIAL_6_16", "TUTORIAL_6_17", "TUTORIAL_6_18", "TUTORIAL_6_19", "TUTORIAL_6_20", "TUTORIAL_6_21", "TUTORIAL_6_22", "TUTORIAL_6_23", "TUTORIAL_6_24", "TUTORIAL_6_25", "TUTORIAL_6_26", "TUTORIAL_6_27", "TUTORIAL_6_28", "TUTORIAL_6_29"
			}
		},
		// Crafting
		{
			7, new List<string>() {
				"TUTORIAL_7_0", "TUTORIAL_7_1", "TUTORIAL_7_2", "TUTORIAL_7_3", "TUTORIAL_7_4", "TUTORIAL_7_5", "TUTORIAL_7_6"
			}
		},
		// Leaderboard tasks
		{
			8, new List<string>() {
				"TUTORIAL_8_0", "TUTORIAL_8_1", "TUTORIAL_8_2", "TUTORIAL_8_3", "TUTORIAL_8_4", "TUTORIAL_8_5", "TUTORIAL_8_6", "TUTORIAL_8_7"
			}
		}
	};

	// Loading tips used by new tip dialogs. These are used in random order, very common
	public static List<string> LoadingTipsKeys = new List<string>() {
		"TIPS_0", "TIPS_1", "TIPS_2", "TIPS_3", "TIPS_4", "TIPS_5", "TIPS_6", "TIPS_7", "TIPS_8", "TIPS_9", "TIPS_10", "TIPS_11", "TIPS_12", "TIPS_13", "TIPS_14", "TIPS_15", "TIPS_16", "TIPS_17", "TIPS_18", "TIPS_19"
	};

	// Loading phases, which are common occurrences. These start from 0 at 0% and the next phase progresses onwards to 100%. The Logo subpanel has special code to show the logo when Loading is at 100%
	public static List<string> LoadingPhasesKeys = new List<string>() {
		"SYSTEM_LOADING_PHASE_0", "SYSTEM_LOADING_PHASE_1", "SYSTEM_LOADING_PHASE_2", "SYSTEM_LOADING_PHASE_3", "SYSTEM_LOADING_PHASE_4"
	};

	// Used by beauty UI
	public static List<string> BeautyLevelNames = new List<string>() {
		"BEAUTY_LEVEL_NAME_01", "BEAUTY_LEVEL_NAME_02", "BEAUTY_LEVEL_NAME_03", "BEAUTY_LEVEL_NAME_04", "BEAUTY_LEVEL_NAME_05", "BEAUTY_LEVEL_NAME_06", "BEAUTY_LEVEL_NAME_07", "BEAUTY_LEVEL_NAME_08", "BEAUTY_LEVEL_NAME_09", "BEAUTY_LEVEL_NAME_10", "BEAUTY_LEVEL_NAME_11"
	};
	/// <summary>
	/// This list is paired by index with BeautyLevelNames. Index i in either list holds the key
	/// ending in the two-digit number i+1, so index 0 gives BEAUTY_LEVEL_NAME_01 and
	/// BEAUTY_LEVEL_DESC_01, and index 10 gives _11. Both lists hold 11 entries. Adding a level to
	/// one and not the other leaves an index valid in one and out of range in the other, where the
	/// List indexer throws ArgumentOutOfRangeException.
	/// </summary>
	public static List<string> BeautyLevelDescriptions = new List<string>() {
		"BEAUTY_LEVEL_DESC_01", "BEAUTY_LEVEL_DESC_02", "BEAUTY_LEVEL_DESC_03", "BEAUTY_LEVEL_DESC_04", "BEAUTY_LEVEL_DESC_05", "BEAUTY_LEVEL_DESC_06", "BEAUTY_LEVEL_DESC_07", "BEAUTY_LEVEL_DESC_08", "BEAUTY_LEVEL_DESC_09", "BEAUTY_LEVEL_DESC_10", "BEAUTY_LEVEL_DESC_11"
	};

	// Used for randomizing Rewarded item offers messages
	public static List<string> BlueprintOfferSenders = new List<string>() {
		"RV_BLUEPRINT_OFFER_SENDER_0", "RV_BLUEPRINT_OFFER_SENDER_1", "RV_BLUEPRINT_OFFER_SENDER_2"
	};
	/// <summary>
	/// Blueprint offers use three separate lists: three senders, these three titles, and one
	/// description. Because the lengths differ, an index chosen for one list is valid in another
	/// only if it is below that list's Count. Index 2 works for senders and titles but not for
	/// BlueprintOfferDescs.
	/// </summary>
	public static List<string> BlueprintOfferTitles = new List<string>() {
		"RV_BLUEPRINT_OFFER_TITLE_0", "RV_BLUEPRINT_OFFER_TITLE_1", "RV_BLUEPRINT_OFFER_TITLE_2"
	};
	/// <summary>
	/// This list has one entry, so its only valid index is 0, and any pick from it yields
	/// RV_BLUEPRINT_OFFER_DESC_0.
	/// </summary>
	public static List<string> BlueprintOfferDescs = new List<string>() {
		"RV_BLUEPRINT_OFFER_DESC_0"
	};

	/// <summary>
	/// Diamond offers follow the same shape as blueprint offers: 3 senders, 3 titles and 1
	/// description. Each value's trailing number equals its zero-based index in the list.
	/// </summary>
	public static List<string> DiamondOfferSenders = new List<string>() {
		"RV_DIAMOND_OFFER_SENDER_0", "RV_DIAMOND_OFFER_SENDER_1", "RV_DIAMOND_OFFER_SENDER_2"
	};
	public static List<string> DiamondOfferTitles = new List<string>() {
		"RV_DIAMOND_OFFER_TITLE_0", "RV_DIAMOND_OFFER_TITLE_1", "RV_DIAMOND_OFFER_TITLE_2"
	};
	/// <summary>
	/// This list has one entry, so only index 0 is valid.
	/// </summary>
	public static List<string> DiamondOfferDescs = new List<string>() {
		"RV_DIAMOND_OFFER_DESC_0"
	};

	/// <summary>
	/// Claim-all offers have 2 senders against 3 titles. A sender index of 2 is out of range here
	/// even though the same index is valid in ClaimAllOfferTitles.
	/// </summary>
	public static List<string> ClaimAllOfferSenders = new List<string>() {
		"RV_CLAIM_ALL_OFFER_SENDER_0", "RV_CLAIM_ALL_OFFER_SENDER_1"
	};
	public static List<string> ClaimAllOfferTitles = new List<string>() {
		"RV_CLAIM_ALL_OFFER_TITLE_0", "RV_CLAIM_ALL_OFFER_TITLE_1", "RV_CLAIM_ALL_OFFER_TITLE_2"
	};
	/// <summary>
	/// This field's name ends in Desc, where the other description lists end in Descs. References
	/// must use this exact name. Its only valid index is 0.
	/// </summary>
	public static List<string> ClaimAllOfferDesc = new List<string>() {
		"RV_CLAIM_ALL_OFFER_DESC_0"
	};

	/// <summary>
	/// Cures offers have the same 3, 3 and 1 shape as the blueprint and diamond offers, with values
	/// under RV_CURES_OFFER_.
	/// </summary>
	public static List<string> CuresOfferSenders = new List<string>() {
		"RV_CURES_OFFER_SENDER_0", "RV_CURES_OFFER_SENDER_1", "RV_CURES_OFFER_SENDER_2"
	};
	public static List<string> CuresOfferTitles = new List<string>() {
		"RV_CURES_OFFER_TITLE_0", "RV_CURES_OFFER_TITLE_1", "RV_CURES_OFFER_TITLE_2"
	};
	/// <summary>
	/// Like every list here, this is a public static field without readonly. Any code can replace
	/// or change it, and every later reader sees the change until the class is initialised again.
	/// </summary>
	public static List<string> CuresOfferDescs = new List<string>() {
		"RV_CURES_OFFER_DESC_0"
	};
}
