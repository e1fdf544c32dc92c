/*
 * Saves a generator's slots and waiting patients to JSON and restores them onto an existing
 * generator. Saving copies each slot into an AmbulanceSlotContainer and collects the non-null
 * patients. Loading reuses slots by index, creates more when the save has more, refills patient
 * positions and, if the generator is unlocked, generates patients until there are as many as
 * slots.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;

public class SpecialPatientGeneratorContainer : DataContainer
{
	[JsonProperty("ambulance_slots")]
	public List<AmbulanceSlotContainer> AmbulanceSlots;

	[JsonProperty("special_patients")]
	public List<PatientContainer> SpecialPatients;

	[JsonConstructor]
	public SpecialPatientGeneratorContainer()
	{
	}

	public SpecialPatientGeneratorContainer(SpecialPatientGenerator generator)
	{
		if (generator == null)
			return;

		this.AmbulanceSlots = new List<AmbulanceSlotContainer>();

		for (int i = 0; i < generator.GetAmbulanceSlotsCount(); i++)
		{
			AmbulanceSlot slot = generator.GetAmbulanceSlot(i);
			if (slot != null)
				this.AmbulanceSlots.Add(new AmbulanceSlotContainer(slot));
		}

		this.SpecialPatients = new List<PatientContainer>();

		int patientsCount = generator.GetSpecialPatientsCount();
		// Stops once the number of non-null patients is reached, so gaps in the generator's array
		// are skipped without reading past the last patient.
		for (int i = 0; this.SpecialPatients.Count < patientsCount; i++)
		{
			PatientContainer container = generator.GetSpecialPatient(i);
			if (container != null)
				this.SpecialPatients.Add(container);
		}
	}

	/// <summary>
	/// Expects a generator already set up by Init, whose list must exist for slots to be added. Its
	/// initial slot receives saved slot 0.
	/// </summary>
	public void InitSpecialPatientGenerator(SpecialPatientGenerator generator)
	{
		if (generator == null)
			return;

		if (AmbulanceSlots != null)
		{
			for (int i = 0; i < AmbulanceSlots.Count; i++)
			{
				AmbulanceSlotContainer container = AmbulanceSlots[i];
				AmbulanceSlot slot = generator.GetAmbulanceSlot(i);

				if (slot == null)
				{
					slot = new AmbulanceSlot(generator.GeneratorType);
					generator.AddAmbulanceSlot(slot);
				}

				if (container != null)
					container.InitAmbulanceSlot(slot);
			}
		}

		if (SpecialPatients != null)
		{
			for (int i = 0; i < SpecialPatients.Count; i++)
			{
				PatientContainer container = SpecialPatients[i];
				generator.AddSpecialPatient(container);
			}

			//! Don't auto generate anything if it's still locked
			if (!generator.IsGeneratorLocked())
			{
				// Tops up so each slot has a patient: three slots with one saved patient lead to
				// two new ones.
				while (generator.GetSpecialPatientsCount() < generator.GetAmbulanceSlotsCount())
				{
					PatientContainer container = generator.CreateNewSpecialPatient();
					generator.AddSpecialPatient(container);
				}
			}
		}
	}
}
