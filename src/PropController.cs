/*
 * Builds and maintains the scene model for one prop. Init stores the grid item as a Prop and
 * reparents under the prop root. InitItemModel sizes the collider and runs InitPropModel, which
 * instantiates the prefab under ModelObject and then scans it for display variants, patient and
 * staff helper points, bin fill-state models and a particle renderer. Free-standing props show the
 * display variant matching their rotation, while room-owned props show all variants and are moved
 * under the room's model one frame later. Sorting order is recomputed from the grid cell on every
 * position update.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;


public class PropController : GridItemController, IPropController {

	/// <summary>
	/// Null when the grid item is not a Prop; most methods then return early.
	/// </summary>
	private Prop prop;
	/// <summary>
	/// Set by InitRoomProp. When present, the room's center cell rather than the prop's drives the
	/// sorting group order.
	/// </summary>
	private Room owningRoom;

	public List<GameObject> ModelDisplay; // Stores the children prefabs that aren't the Patient Helpers or Staff Helpers
	public List<GameObject> PatientHelpers;
	public List<GameObject> StaffHelpers;

	/// <summary>
	/// Filled in the order empty, mid, full, skipping names not found. An index maps to a fill
	/// state only when all three models exist.
	/// </summary>
	private List<GameObject> binStateModels;
	private const string emptyBinModelName = "empty";
	private const string mediumBinModelName = "mid";
	private const string fullBinModelName  = "full";

	const string patientHelpersObjName = "PatientHelpers";
	const string staffHelpersObjName = "StaffHelpers";
	private Renderer particleRenderer;
	private const string particleSystemName = "particles";

	public PropController() {
	}

	public override void Init(GridItem gridItem) {
		this.prop = gridItem as Prop;
		if (this.prop != null && GameController.Instance.PropParent != null) {
			this.transform.parent = GameController.Instance.PropParent.transform;
		}
		this.owningRoom = null; // need to initialize this, because it might retain a reference to the owning room that no longer exists

		// The cast result is passed on, so the base receives null for non-Prop items.
		base.Init(this.prop);
	}

	protected override void InitItemModel() {
		if (this.prop != null) {
			Vector2 propSize = PropDefinition.GetPropColliderSize(this.prop.PropType);
			// The footprint comes from the prop type; the height is fixed at 0.65.
			SetColliderSize(new Vector3(propSize.x, 0.65f, propSize.y));
			InitPropModel();
		}
		base.InitItemModel();
	}

	public override void UpdateStep(float deltaTime) {
		if (!GameLoopController.ShouldRunUpdate()) {
			return;
		}
		base.UpdateStep(deltaTime);
	}

	// Create a prefab based on the prop type
	public void InitPropModel() {
		// LoadPropModels must run before SetModelRotation, because the rotation step toggles the
		// ModelDisplay entries it collects.
		CreatePropModel();
		LoadPropModels();
		LoadPropHelpers();
		LoadBinObjects();
		SetModelRotation();
		LoadParticles();
	}

	protected void CreatePropModel() {
		if (prop == null || ModelObject == null) {
			return;
		}
		// DestroyModel runs before instantiating, so a rebuild from PropUpgraded goes through the
		// same cleanup as the first build.
		DestroyModel();
		GameObject newModel = PropDefinition.GetPropModel(prop.PropType, prop.Level, prop.ModelVariation);
		newModel.transform.parent = ModelObject.transform;
		newModel.transform.localPosition = new Vector3(0f, 0f, 0f);
	}

	private void LoadPropModels() {
		if (prop == null || ModelObject == null) {
			return;
		}
		ModelDisplay = new List<GameObject>();
		if(ModelObject.transform.childCount == 0)
		{
			return;
		}

		// Unity appends parented children at the end, so the last child is the model
		// CreatePropModel just attached.
		GameObject itemModel = ModelObject.transform.GetChild(ModelObject.transform.childCount - 1).gameObject;
		int children = itemModel.transform.childCount;
		for (int i = 0; i < children; i++) 
		{
			string objName = itemModel.transform.GetChild(i).name;
			// Every direct child other than the helper containers is a display variant. Its list
			// index is later matched against the rotation value.
			if (!objName.Equals(patientHelpersObjName) && !objName.Equals(staffHelpersObjName)) 
			{
				GameObject modelDisplay = itemModel.transform.GetChild(i).gameObject;
				ModelDisplay.Add(modelDisplay);
			}
		}
	}

	private void LoadPropHelpers() {
		if (ModelObject == null) {
			return;
		}
		int childCount = ModelObject.transform.childCount;
		Transform propModel = ModelObject.transform;
		// With two or more children, child 1 is searched; otherwise ModelObject itself is
		// searched. This can differ from the last child used by LoadPropModels.
		if (childCount > 1) { 
			propModel = ModelObject.transform.GetChild(1);
		}
		PatientHelpers = new List<GameObject>();
		StaffHelpers = new List<GameObject>();
		
		// Only direct children of the named container become helpers, in hierarchy order. That
		// order defines the index GetPatientHelper and GetStaffHelper use.
		Transform patientHelpersParent = propModel.FindDeepChild(patientHelpersObjName);
		if (patientHelpersParent != null) {
			int childrenCount = patientHelpersParent.childCount;
			for (int i = 0; i < childrenCount; i++) {
				PatientHelpers.Add(patientHelpersParent.GetChild(i).gameObject);
			}
		}

		Transform staffHelpersParent = propModel.transform.FindDeepChild(staffHelpersObjName);
		if (staffHelpersParent != null) {
			int childrenCount = staffHelpersParent.childCount;
			for (int i = 0; i < childrenCount; i++) {
				StaffHelpers.Add(staffHelpersParent.GetChild(i).gameObject);
			}
		}
	}

	public virtual void SetModelRotation() {
		if (prop == null || ModelObject == null) {
			return;
		}
		// Room-owned props show every variant; their orientation is handled by RotateRoomPropModel
		// instead.
		if (prop.IsRoomOwned) {
			if (ModelDisplay != null) {
				for (int i = 0; i < ModelDisplay.Count; i++) {
					if (ModelDisplay[i] != null) {
						ModelDisplay[i].SetActive(true);
					}
				}
			}
		} else {
			ToggleModelBasedOnRotation();
		}
	}

	private void LoadParticles() {
		// Cleared first so a rebuilt model without particles does not keep the previous renderer.
		this.particleRenderer = null;
		Transform particles = this.transform.FindDeepChild(particleSystemName);
		if (particles == null) { return; }
		ParticleSystem particleSystem = particles.GetComponent<ParticleSystem>();
		if (particleSystem == null) { return; }
		this.particleRenderer = particleSystem.GetComponent<Renderer>();
	}

	private void LoadBinObjects() {
		// For non-bins the list is left unchanged, so UpdateBinState does nothing until a bin
		// model is loaded.
		if (prop == null || !prop.IsBin) {
			return;
		}
		this.binStateModels = new List<GameObject>();
		Transform binModel = this.ModelObject.transform.FindDeepChild(emptyBinModelName);
		if (binModel != null) {
			binStateModels.Add(binModel.gameObject);
		}
		binModel = this.ModelObject.transform.FindDeepChild(mediumBinModelName);
		if (binModel != null) {
			binStateModels.Add(binModel.gameObject);
		}
		binModel = this.ModelObject.transform.FindDeepChild(fullBinModelName);
		if (binModel != null) {
			binStateModels.Add(binModel.gameObject);
		}
	}

	public void InitRoomProp(Room room) {
		// The null check and first yield run synchronously inside StartCoroutine, so owningRoom is
		// assigned before the coroutine resumes.
		StartCoroutine(RoomPropInitCoroutine(room));
		this.owningRoom = room;
	}

	IEnumerator RoomPropInitCoroutine(Room room) {
		if (room == null) { yield break; }
		// Need to wait for one frame here to give the room object time to initialize, or parenting doesn't work correctly
		yield return new WaitForEndOfFrame();

		GameObject propModel = this.prop.GridItemController.GetGameObject();
		GameObject roomModel = room.GridItemController.GetGameObject();
		if (propModel != null && roomModel != null) {
			propModel.transform.parent = roomModel.transform;
		}

		// The collider goes to the inactive layer, and visibility is reapplied after reparenting.
		SetColliderLayer((int)LayerManager.GetInactiveObjectsLayer());
		SetModelRotation();
	}

	public override void UpdateModelPosition(Vector3 position) {

		base.UpdateModelPosition(position);

		// Sorting depends on the cell, so it is refreshed on every move.
		UpdateModelRenderer();
	}

	protected override bool ShouldDisplayInteractionMesh() {
		return this.prop != null && this.prop.IsInteractable && this.prop.CurrentInteractionCell != null;
	}

	protected override void UpdateInteractionMeshPosition() {
		if (this.prop != null) {
			if (this.prop.IsInteractable && this.prop.CurrentInteractionCell != null) {
				this.InteractionMesh.transform.position = this.prop.CurrentInteractionCell.Position;
			} else {
				// The mesh is hidden when the prop is not interactable or has no interaction cell;
				// the base update still runs.
				this.InteractionMesh.SetActive(false);
			}
		}
		base.UpdateInteractionMeshPosition();
	}

	public void UpdateBinState(int binState) {
		if (this.binStateModels == null || this.binStateModels.IsEmpty()) {
			return;
		}
		for (int i = 0; i < this.binStateModels.Count; i++) {
			// Index 0 (empty) stays visible in every state, and the model at binState is shown on
			// top of it. For example, binState 2 with all three models shows empty and full and
			// hides mid. A binState outside the list leaves only index 0 visible.
			bool setActive = (i == binState || i == 0);
			if (this.binStateModels[i] != null) {
				this.binStateModels[i].gameObject.SetActive(setActive);
			}
		}
	}

	protected void ToggleModelBasedOnRotation() {
		
		if (prop == null || ModelObject == null) {
			return;
		}
		// The rotation enum value is the variant index. If it is not below the variant count,
		// nothing is toggled and the variants keep their current visibility.
		if (ModelDisplay != null && (int)prop.CurrentItemRotation < ModelDisplay.Count)
		{	
			for (int i=0; i<ModelDisplay.Count; i++)
			{
				if (ModelDisplay[i] != null)
				{
					ModelDisplay[i].SetActive(false);
				}
			}
			int index = (int)prop.CurrentItemRotation;
			if (ModelDisplay[index] != null)
			{
				ModelDisplay[index].SetActive(true);
			}
		}
	}

	public virtual void RotateRoomPropModel(ItemRotation rotation) {
		if (ModelObject == null) {
			Debug.LogError("No room prop model to rotate, cannot rotate!");
			return;
		}

		// UP and DOWN keep 0° with z-scale 1. LEFT and RIGHT turn -90° about Y and mirror z with
		// scale -1.
		bool isRotatedUp = (rotation == ItemRotation.UP || rotation == ItemRotation.DOWN);
		float angle = !isRotatedUp ? -90f : 0f;
		float scaleModifier = !isRotatedUp ? -1f : 1f;
		
		Vector3 dir = new Vector3(0f, angle, 0f);
		ModelObject.transform.rotation = Quaternion.Euler(dir);
		Vector3 scale = new Vector3(1f, 1f, scaleModifier);
		ModelObject.transform.localScale = scale;

		// Hack to prevent the 3x width rooms from shrinking, instead have them expand
		if (ModelObject.transform.childCount == 0) {
			return;
		}
		// The first child's local scale is reset to 1 and its world rotation is set to the same Y
		// angle as the parent's.
		GameObject child = ModelObject.transform.GetChild(0).gameObject;
		child.transform.localScale = new Vector3(1f, 1f, 1f);
		child.transform.rotation = Quaternion.Euler(0f, angle, 0f);
	}

	public Vector3 GetInteractionDirection() {
		if (this.prop == null) { return Vector3.zero; }
		// Returns Euler angles, not a direction. Benches use the opposite facing from other props
		// in each rotation; for example, UP gives 0° for a bench and 180° otherwise.
		switch (this.prop.CurrentItemRotation) {
			case ItemRotation.UP:
				if (this.prop.IsBench) {
					return Vector3.zero;
				}
				return new Vector3(0f, 180f, 0f);
			case ItemRotation.RIGHT:
				if (this.prop.IsBench) {
					return new Vector3(0f, 90f, 0f);
				}
				return new Vector3(0f, -90f, 0f);
			case ItemRotation.DOWN:
				if (this.prop.IsBench) {
					return new Vector3(0f, 180f, 0f);
				}
				return Vector3.zero;
			case ItemRotation.LEFT:
				if (this.prop.IsBench) {
					return new Vector3(0f, -90f, 0f);
				}
				return new Vector3(0f, 90f, 0f);
		}
		return Vector3.zero;
	}

	protected override bool ShouldShowMovementArrows() {
		bool res = base.ShouldShowMovementArrows();
		return res && this.prop != null && this.prop.IsRotatable;
	}
	
	public GameObject GetPatientHelper(int index) {
		// If model does not have patient helpers default to use center point
		if (PatientHelpers == null || index < 0 || index >= PatientHelpers.Count) { 
			// Falls back to the model root, whereas GetStaffHelper returns null for the same
			// cases.
			return ModelObject; 
		} else { 
			return PatientHelpers[index];
		}
	}

	public virtual GameObject GetStaffHelper(int index) {
		if (StaffHelpers == null || index < 0 || index >= StaffHelpers.Count) {
			return null;
		}
		return StaffHelpers[index];
	}

	public void PropUpgraded() {
		if (prop == null) {
			return;
		}
		// An upgrade rebuilds the whole model from the prop's new level and variation.
		InitPropModel();
	}


	public void UpdateModelRenderer() {
		if (this.prop == null) { return; }

		// Room-owned props and bins sort as a single SortingGroup. Other props set the order on
		// every child SpriteRenderer.
		if (this.prop.IsRoomOwned || this.prop.PropType == PropType.Bin) {
			UpdateComplexPropRenderer();
		} else {
			UpdateRegularPropRenderer();
		}
		UpdateParticleRenderers();
	}

	private void UpdateRegularPropRenderer() {
		if (this.prop.CenterCell == null) { return; }
		int layerOrder = GetLayerOrder(this.prop.CenterCell);
		SpriteRenderer[] meshChildren = GetComponentsInChildren<SpriteRenderer>();
		foreach (var mesh in meshChildren) {
			mesh.sortingOrder = layerOrder;
		}
	}

	private void UpdateParticleRenderers() {
		// Only reached through UpdateModelRenderer, which has already checked prop for null.
		int layerOrder = GetLayerOrder(this.prop.CenterCell);
		if (this.particleRenderer != null) {
			this.particleRenderer.sortingOrder = layerOrder;
		}
	}

	private void UpdateComplexPropRenderer() {
		// If no sorting group, rooms and bins don't show up properly
		var sortingGroup = GetSortingGroup();
		if (sortingGroup == null) {
			return;
		}

		GridCell centerCell;
		if (owningRoom != null) {
			centerCell = owningRoom.CenterCell;
		} else {
			centerCell = this.prop.CenterCell;
		}

		int layerOrder = GetLayerOrder(centerCell);
		sortingGroup.sortingOrder = layerOrder;
	}

	private static int GetLayerOrder(GridCell centerCell) {
		if (centerCell == null) {
			return 0;
		}
		// Rows weigh 500 and columns 1, negated so higher GridY sorts further back. For example,
		// cell x=3, y=2 gives -(1000+3) = -1003. Orders stay distinct only while GridX is below
		// 500.
		return -(centerCell.GridY * 500 + centerCell.GridX);
	}

	private UnityEngine.Rendering.SortingGroup GetSortingGroup() {
		UnityEngine.Rendering.SortingGroup sortingGroup = GetComponentInChildren<UnityEngine.Rendering.SortingGroup>();
		if (sortingGroup == null) {
			// When no SortingGroup exists among the children, one is added to this object on the
			// "sprite_assets" layer, and later calls find it.
			sortingGroup = gameObject.AddComponent<UnityEngine.Rendering.SortingGroup>();
			sortingGroup.sortingLayerName = "sprite_assets";
		}
		return sortingGroup;
	}
}
