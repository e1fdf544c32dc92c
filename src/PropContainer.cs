/*
 * Holds a prop's save data. The constructor packs type, model variation, money and filth into the
 * four-element Prp array and clears the named fields. UpdateLoadedContainer then fills whichever
 * side is missing, so containers that carry only the named fields still load.
 * CreatePropFromContainer builds the prop from the named fields, using zero for any that are
 * missing.
 */
using Newtonsoft.Json;
using UnityEngine;

public class PropContainer : GridItemContainer {

	[JsonProperty("prop_type", DefaultValueHandling=DefaultValueHandling.Ignore)]
	public PropType PropType;

	[JsonProperty("model_variation", NullValueHandling=NullValueHandling.Ignore)]
	public int? ModelVariation;

	[JsonProperty("stored_money", NullValueHandling=NullValueHandling.Ignore)]
	public int? StoredMoney;

	[JsonProperty("stored_filth", NullValueHandling=NullValueHandling.Ignore)]
	public int? StoredFilth;

	[JsonProperty("prp")]
	public int[] Prp;

	public PropContainer() 
		: base() 
	{ }

	public PropContainer(Prop prop) 
		: base(prop)
	{
		if (prop == null) {
			return;
		}

		ItemId     = prop.ItemId;
		PropType   = PropType.Invalid;
		StoredMoney = null;
		StoredFilth = null;
		ModelVariation = null;
		Prp        = new int[4];
		Prp[0] = (int)prop.PropType;
		Prp[1] = prop.ModelVariation;
		Prp[2] = prop.StoredMoney;
		Prp[3] = prop.StoredFilth;
	}

	public Prop CreatePropFromContainer() {
		UpdateLoadedContainer ();

		Prop prop = Hospital.CreateProp (PropType, new Vector2 ((float)(GridX ?? 0), (float)(GridY ?? 0)), (ItemRotation)(Rotation ?? 0), ModelVariation ?? 0, ItemId);
		prop.StoredMoney = StoredMoney ?? 0;
		prop.StoredFilth = StoredFilth ?? 0;
		return prop;
	}

	/// <summary>
	/// When Prp exists it wins over the named fields.
	/// </summary>
	public override void UpdateLoadedContainer()
	{
		base.UpdateLoadedContainer();

		if (Prp == null) {
			Prp = new int[4];
			Prp[0] = (int)PropType; 
			Prp[1] = ModelVariation ?? 0;
			Prp[2] = StoredMoney ?? 0;
			Prp[3] = StoredFilth ?? 0;
		} else {
			this.PropType = (PropType)Prp[0];
			this.ModelVariation = Prp[1];
			this.StoredMoney = Prp[2];
			// A shorter array leaves StoredFilth null, which CreatePropFromContainer turns into
			// zero.
			if (Prp.Length >= 4) {
				this.StoredFilth = Prp [3];
			} else {
				this.StoredFilth = null;
			}
		}
	}

	/// <summary>
	/// Clears the named fields so only Prp holds these values in the saved data.
	/// </summary>
	public override void PrepareContainerForSave()
	{
		base.PrepareContainerForSave ();
		this.PropType = PropType.Invalid;
		this.StoredMoney = null;
		this.StoredFilth = null;
		this.ModelVariation = null;
	}
}
