/*
 * A grid-placed hospital prop. Init loads its shape, interaction offset and stat values from
 * PropDefinition by type and model variation. Placement then runs through OverlapCells and
 * FixPosition, which mark the covered cells with the prop and apply beauty, happiness, health-loss
 * and filth modifiers around the center cell. Relocation saves the shape and interaction offset so
 * CancelRelocation can put them back, and rotation turns both by quarter turns. Each UpdateStep
 * gives the prop to the head of the queue once it is free, checks the interaction timer and, for
 * bins, refreshes fill state and reachability.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using TMPro;
using UnityEngine;




public class Prop : GridItem {

	public PropType PropType;
	public int ModelVariation;

	private string propName;
	private string description;
	private bool isWalkable;
	private bool isInteractable;
	private bool developerOnly;
	/// <summary>
	/// A value of -1 means no room owns the prop; IsRoomOwned, CanBeMoved, CanBeRemoved and
	/// IsGridCellValid all read it.
	/// </summary>
	public long OwningRoomId = -1; // Room that owns the prop

	public int UseCost;
	public int HappinessWalkModifier;
	public int HealthLossWalkModifier;
	public int GlobalBeauty;
	public int FilthWalkModifier;
	public int FilthCapacity;
	/// <summary>
	/// Set when UpdateCellModifiers applies the modifiers and cleared when it removes them. A
	/// removal with no earlier apply does nothing, so the same values are not subtracted twice.
	/// </summary>
	private bool shouldRemoveCellModifiers;

	private IPropUIController propUIController;
	private IPropController propController;

	public Person InteractingPerson;


	/// <summary>
	/// Also writes the new id onto every cell the prop covers, so cells keep pointing at this prop
	/// after its id changes.
	/// </summary>
	public override void ChangeItemId (long newVal)
	{
		base.ChangeItemId (newVal);

		if (overlappingCells != null) {
			for(int i=0; i<overlappingCells.Count; i++) {
				overlappingCells[i].PropId = newVal;
			}
		}
	}
		

	#region Item placement and rules

	public bool IsWalkable {
		get { return isWalkable; }
		set { isWalkable = value; }
	}

	public bool IsInteractable {
		get { return isInteractable; }
		set { isInteractable = value; }
	}

	public bool IsRotatable {
		get { return PropDefinition.GetIsPropRotatable(PropType); }
	}

	public bool DeveloperOnly {
		get { return developerOnly; }
		// Turning this on moves the collider to the inactive-objects layer. SetLayer allows that
		// without force because it is the one layer a developer-only prop accepts.
		set { 
			developerOnly = value; 
			if(developerOnly) {
				SetLayer ((int) LayerManager.GetInactiveObjectsLayer (), false);
			}
		}
	}

	public bool IsRoomOwned {
		get { return OwningRoomId != -1; }
	}

	#endregion

	#region Prop Types

	public bool IsBench {
		get { return PropType == PropType.WaitingBench; }
	}
		
	public bool IsVendingMachine {
		get { return PropType == PropType.VendingMachine; }
	}
		
	public bool IsBin {
		get { return PropType == PropType.Bin; }
	}
    
	#endregion

	#region UI andFx

	public IPropUIController PropUIController {
		get { return propUIController; }
		set {
			propUIController = value;
			if (propUIController != null) {
				propUIController.Init(this);
			}
		}
	}

	public IPropController PropController {
		get { return propController; }
		set {
			propController = value;
			if (propController != null) {
				propController.Init(this);
			}
		}
	}

	/// <summary>
	/// Does nothing unless HasBeenMoved reports a change; otherwise tells the interacting person
	/// and every queued person that their prop moved.
	/// </summary>
	public override void ItemMoved ()
	{
		if (!HasBeenMoved()) {
			return;
		}

		if (InteractingPerson != null) {
			InteractingPerson.CurrentPropMoved ();
		}

		if (PersonQueue != null) {
			for (int i = 0; i < PersonQueue.Count; i++) {
				Person person = PersonQueue [i];
				if (person != null) {
					person.CurrentPropMoved ();
				}
			}
		}
	}

	/// <summary>
	/// Notifies the interacting person and every queued person, then empties the queue.
	/// </summary>
	public override void ItemDeleted ()
	{
		if (InteractingPerson != null) {
			InteractingPerson.CurrentPropRemoved ();
		}

		if (PersonQueue != null) {
			for (int i = 0; i < PersonQueue.Count; i++) {
				Person person = PersonQueue [i];
				if (person != null) {
					person.CurrentPropRemoved ();
				}
			}
		}

		PersonQueue.Clear ();
	}

	#endregion

	#region Type Init

	/// <summary>
	/// Resets every per-instance value from the PropDefinition tables. Shape, interaction offset
	/// and the walkable and interactable flags depend on type only, while use cost and the walk,
	/// beauty and filth stats also depend on modelVariation. FreeToInteract starts true, and stored
	/// money, filth and level start at zero.
	/// </summary>
	public virtual void Init (PropType propType, int modelVariation=0) {
		this.PropType = propType;
		this.propName = PropDefinition.GetPropName (propType);
		this.description = PropDefinition.GetPropDescription (propType);
		this.Shape = PropDefinition.GetPropShape(propType);
		interactionOffset = PropDefinition.GetPropInteractionPosition(propType);
		this.IsWalkable = PropDefinition.GetIsPropWalkable(propType);
		this.IsInteractable = PropDefinition.GetIsPropInteractable(propType);
		this.FreeToInteract = true;
		int newMoney = 0;
		this.StoredMoney = newMoney;

		this.UseCost = PropDefinition.GetPropUseCost (this.PropType, modelVariation);
		this.HappinessWalkModifier = PropDefinition.GetPropHappinessWalkModifier (this.PropType, modelVariation);
		this.HealthLossWalkModifier = PropDefinition.GetPropHealthLossWalkModifier (this.PropType, modelVariation);
		this.GlobalBeauty = PropDefinition.GetPropGlobalBeautyValue (this.PropType, modelVariation);
		this.FilthWalkModifier = PropDefinition.GetPropFilthWalkModifier (this.PropType, modelVariation);
		this.FilthCapacity = PropDefinition.GetPropFilthCapacity (this.PropType, modelVariation);

		// This runs after FilthCapacity is set, so the clamp uses this type's capacity. At zero
		// ShouldBeEmptied is false, so FilthManager is not told about this bin.
		StoredFilth = 0;
		shouldRemoveCellModifiers = false;
		Level = 0;
		ModelVariation = modelVariation;
	}

	/// <summary>
	/// A developer-only prop ignores every layer except the inactive one unless force is set. While
	/// visiting a hospital, the requested layer is replaced by the inactive layer.
	/// </summary>
	public override void SetLayer (int layer, bool force=false)
	{
		if (DeveloperOnly && !force && layer != (int) LayerManager.GetInactiveObjectsLayer ()) {
			return;
		}

		if (GameStateManager.IsVisitingHospital) {
			this.GridItemController.SetColliderLayer ((int) LayerManager.GetInactiveObjectsLayer ());
			return;
		}

		if (this.GridItemController != null) {
			this.GridItemController.SetColliderLayer (layer);
		}
	}

	/// <summary>
	/// Using a bin empties it, and any positive use cost is added to the money stored on the prop.
	/// </summary>
	public void PropUsed() {
		if (IsBin) {
			EmptyBin ();
		}

		if (UseCost > 0) {
			StoredMoney += UseCost;
		}
	}

	/// <summary>
	/// The reward is the price times a ratio picked by currency, truncated to an int; with a price
	/// of 250 and a ratio of 0.1 it would be 25.
	/// </summary>
	public int GetPlacementExpReward() {
		int price = PropDefinition.GetPropPrice(this.PropType, ModelVariation);
		float ratio = PropDefinition.GetPropCurrency (this.PropType, ModelVariation) == Currency.Regular ? HossimSettings.RegularPropExpReward : HossimSettings.PremiumPropExpReward;
		return (int)(price * ratio);
	}

	public override void SetLevel(int level) {
		base.SetLevel(level);
		PropController.PropUpgraded();
	}

	public override int GetMaxStoredMoney ()
	{
		return HossimSettings.MaxPropMoney;
	}

	public override bool CanCollectMoney ()
	{
		return StoredMoney >= HossimSettings.PropMoneyDisplayThreshold;
	}

	/// <summary>
	/// Pays the refund in the same currency the prop was priced in, and tells the UI about it.
	/// </summary>
	public void Refund() {
		int refund = GetRefundAmount ();

		if (PropDefinition.GetPropCurrency (this.PropType, ModelVariation) == Currency.Regular) {
			PlayerProfile.CurrentPlayer.ReceiveMoney(refund);
			UIController.Instance.PlayerReceivedMoney (refund);
		} else {
			PlayerProfile.CurrentPlayer.ReceivePremiumMoney(refund);
			UIController.Instance.PlayerReceivedPremiumMoney (refund);
		}
	}

	public int GetRefundAmount() {
		int price = PropDefinition.GetPropPrice(this.PropType, ModelVariation);
		// The cast truncates; with a factor of 0.5 and a price of 75 the refund is 37.
		int refund = (int)(HossimSettings.PropRefundFactor * price);
		return refund;
	}

	#endregion
		
	#region Grid Cell Data

	/// <summary>
	/// Offsets from the center cell in grid units; RotateItem replaces this list with a rotated
	/// copy.
	/// </summary>
	private List<Vector2> shape;
	private Vector2 interactionOffset;
	private GridCell currentInteractionCell;
	private List<Vector2> oldShape;
	private Vector2 oldInteractionOffset;

	//Shape
	public List<Vector2> Shape {
		get { return shape; }
		set { shape = value; }
	}

	//Interaction Position - grid cell
	public GridCell CurrentInteractionCell {
		// Returns null for props that cannot be interacted with and for bins, which use
		// GetBinInteractionCell instead. Otherwise the cell is computed lazily and can still be
		// null when the offset points off the grid.
		get {
			if (!IsInteractable || IsBin) {
				return null;
			}
			if (currentInteractionCell == null) {
				UpdateInteractionCell ();
			}
			return currentInteractionCell;
		}
		set {
			currentInteractionCell = value;
		}
	}

	/// <summary>
	/// For example, a center at (10,4) with an offset of (0,-1) gives cell (10,3).
	/// </summary>
	private void UpdateInteractionCell() {
		currentInteractionCell = GridManager.Instance.GetGridCell(
			CenterCell.GridX + (int)interactionOffset.x,
			CenterCell.GridY + (int)interactionOffset.y
		);
	}

	/// <summary>
	/// Order matters here. UpdateCellModifiers(false) sets the flag that a later RemoveItem needs
	/// before it can undo the modifiers, and the cells are marked before the prop is registered
	/// with PropManager and the base placement finishes.
	/// </summary>
	public override void FixPosition ()
	{
		if (OverlappingCells == null) {
			OverlapCells ();
		}

		UpdateCellModifiers (false);

		for (int i=0; i<OverlappingCells.Count; i++) {
			OverlappingCells [i].PropId = ItemId;
			OverlappingCells [i].PlacedProp = this;
		}

		this.PropController.UpdateModelRenderer();

		PropManager.AddProp (this);

		// Achievement update
		if (this.PropType == PropType.WaitingBench) {
			AchievementsManager.Instance.AddProgress (AchievementType.PlaceBenches, 0);
		}

		base.FixPosition ();
	}

	public void FinishPropPlacement() {
		int expReward = GetPlacementExpReward ();
		PlayerProfile.CurrentPlayer.ReceiveExp(expReward);
		VFXManager.Instance.CreateClaimParticles (Position, ClaimVFXType.Star, expReward, true);
		VFXManager.Instance.CreateWorldTextParticles (Position, WorldVFXType.WorldExpStringUp, expReward, 0, 1f, 0.5f);		
	}
		
	/// <summary>
	/// Offsets that fall off the grid are skipped, so the list can be shorter than Shape.
	/// CanFitOntoCell relies on that difference. A null center gives an empty list.
	/// </summary>
	public override List<GridCell> GetShapeOverlap(GridCell centerCell)
	{
		List<GridCell> overlappingCells = new List<GridCell>();
		if (centerCell == null) {
			return overlappingCells;
		}

		for (int i = 0; i < Shape.Count; i++) {
			Vector2 shapePart = Shape [i];
			int newGridX = centerCell.GridX + (int)shapePart.x;
			int newGridY = centerCell.GridY + (int)shapePart.y;

			GridCell newCell = GridManager.Instance.GetGridCell(newGridX, newGridY);
			if (newCell != null) {
				overlappingCells.Add(newCell);
			}
		}

		return overlappingCells;
	}

	protected override void OverlapCells() 
	{
		base.OverlapCells ();

		// The interaction cell is refreshed before the validity check, so the check uses the new
		// position rather than a stale cell.
		UpdateInteractionCell();

		if (!positionValid) {
			return;
		}

		// Interactable props need a valid interaction cell
		if (IsInteractable) {
			if(IsBin) {
				// Bins are exempt because their CurrentInteractionCell is always null.
				positionValid = true;
			} else {
				positionValid = CurrentInteractionCell != null;
			}
		}
	}

	public override void PaintItem(ItemPlacementState state)
	{
		base.PaintItem(state);
	}

	/// <summary>
	/// Copies each shape offset into oldShape for CancelRelocation. It then takes the prop off its
	/// cells and modifiers, covers the same cells again and paints them as valid.
	/// </summary>
	public override void BeginRelocation ()
	{
		base.BeginRelocation ();

		this.oldInteractionOffset = this.interactionOffset;

		oldShape = new List<Vector2> ();
		for (int i = 0; i < Shape.Count; i++) {
			oldShape.Add (new Vector2 (Shape [i].x, Shape [i].y));
		}

		RemoveItem ();
		OverlapCells ();
		PaintItem (ItemPlacementState.ValidPlacement);
	}

	public override void CancelRelocation ()
	{
		base.CancelRelocation ();
		// Restoring oldShape and the offset undoes any rotations made during the move. Setting
		// oldShape to null afterwards makes CanRevertRelocation return false.
		Shape = oldShape;
		this.interactionOffset = this.oldInteractionOffset;

		this.PropController.SetModelRotation ();
		oldShape = null;
	}

	public override bool CanRevertRelocation ()
	{
		return !(oldShape == null);
	}

	public override void RemoveItem ()
	{
		base.RemoveItem ();

		// Clears the cached cell so it is recomputed at the next position. The modifier removal
		// that follows only takes effect if they were applied.
		currentInteractionCell = null;
		UpdateCellModifiers (true);
		PropManager.RemoveProp (this);
	}

	/// <summary>
	/// Frees only cells still marked with this prop's id, so a cell that another prop has since
	/// taken keeps that prop.
	/// </summary>
	public override void ClearOverlappedCells() {
		if (overlappingCells != null) {
			for (int i = 0; i < overlappingCells.Count; i++) {
				if (overlappingCells [i].PropId == ItemId) {
					overlappingCells [i].FreeFromProp ();
				}
			}
			overlappingCells.Clear();
		}
	}

	/// <summary>
	/// The prop fits only when every shape offset lands on an existing cell and none of those cells
	/// is outside. For example, a four-cell shape at the grid edge that yields two cells gives 2 !=
	/// 4, so it does not fit.
	/// </summary>
	public override bool CanFitOntoCell(GridCell cell) {
		if (cell == null) {
			return false;
		}

		List<GridCell> overlappingCells = GetShapeOverlap (cell);
		if(overlappingCells == null) {
			return false;
		}

		int outsideCellCount = overlappingCells.FindAll (overlapCell => overlapCell.IsOutside).Count;

		return (overlappingCells.Count == Shape.Count) && (outsideCellCount == 0);
	}

	public override bool CanBeMoved() {
		// Room owned props may not be ever moved?
		return !DeveloperOnly && !IsRoomOwned;
	}

	/// <summary>
	/// An unowned prop (-1) can only use cells whose OwningRoomId is also -1.
	/// </summary>
	public override bool IsGridCellValid(GridCell cell)
	{
		// "Special" props may be placed even outside bounds set by the current room?
		return cell != null && (DeveloperOnly || (cell.IsPropAvailable && cell.OwningRoomId == OwningRoomId));
	}

	public bool CanBeRemoved() {
		// Room owned props may not be ever removed?
		return !IsRoomOwned;
	}

	#endregion

	#region Item Rotation

	/// <summary>
	/// Clears the current paint, advances the rotation by a quarter turn, rotates once, then calls
	/// MoveToCell on the same center for the turned shape.
	/// </summary>
	public void RotateOnce () {
		PaintItem (ItemPlacementState.Free);
		CurrentItemRotation = NextQuarterTurn (CurrentItemRotation);

		RotateItem (1);
		MoveToCell (CenterCell);
	}

	public void SetRotation(ItemRotation rotation) {

		// Check how many times we need to rotate the prop
		ItemRotation[] values = QuarterTurns;
		int currentIndex = GetQuarterTurnIndex (CurrentItemRotation);
		int rotationIndex = GetQuarterTurnIndex (rotation);
		// If QuarterTurns holds four values, a current index of 3 and a target of 1 give -2, which
		// wraps to 2 turns. Unlike RotateOnce, this neither repaints nor moves the prop.
		int rotationsLeft = rotationIndex - currentIndex;
		if (rotationsLeft == 0) {
			return;
		}

		if (rotationsLeft < 0) {
			rotationsLeft = values.Length + rotationsLeft;
		}
		CurrentItemRotation = values [rotationIndex % values.Length];

		RotateItem (rotationsLeft);
	}

	private void RotateItem(int timesToRotate) {
		if (timesToRotate <= 0) {
			return;
		}

		// There are rotations left to do!
		for (int i = 0; i < timesToRotate; i++) {
			this.GridItemController.RotateCollider (new Vector3 (0, 90, 0));
			List<Vector2> newShape = new List<Vector2> ();
			for (int j = 0; j < Shape.Count; j++) {
				Vector2 shapePart = Shape [j];
				// Maps (x,y) to (y,-x): (1,0) becomes (0,-1), then (-1,0), and after four turns it
				// is back at the start. Each turn matches the 90-degree collider rotation about Y.
				Vector2 newShapePart = new Vector2 (shapePart.y, -shapePart.x);
				newShape.Add (newShapePart);
			}
			interactionOffset = new Vector2 (interactionOffset.y, -interactionOffset.x);
			Shape = newShape;
		}

		this.PropController.SetModelRotation ();
	}

	#endregion

	#region Cell Modifiers

	/// <summary>
	/// The same code applies the values (removed false) or subtracts them (removed true) by
	/// flipping their sign. Beauty is always changed. The walk modifiers and the bin registration
	/// reach only cells within GetPropBeautyRange of the center.
	/// </summary>
	public void UpdateCellModifiers (bool removed) {
		if (removed && !shouldRemoveCellModifiers) {
			return;
		}

		if (removed) {
			shouldRemoveCellModifiers = false;
		} else {
			shouldRemoveCellModifiers = true;
		}

		int globalBeauty = !removed ? GlobalBeauty : -GlobalBeauty;
		AestheticsNeedManager.Instance.UpdateHospitalBeauty (globalBeauty);

		if (HappinessWalkModifier == 0 && HealthLossWalkModifier == 0 && FilthWalkModifier == 0) {
			return;
		}

		int cellSpace = PropDefinition.GetPropBeautyRange(this.PropType);

		List<GridCell> modifierCells = GridManager.Instance.GetCellsInRange (CenterCell, cellSpace);

		int happinessMultiplier = !removed ? HappinessWalkModifier : -HappinessWalkModifier;
		int healthMultiplier = !removed ? HealthLossWalkModifier : - HealthLossWalkModifier;
		int filthMultiplier = !removed ? FilthWalkModifier : - FilthWalkModifier;

		for (int i = 0; i < modifierCells.Count; i++) {
			if (modifierCells [i] != null) {
				modifierCells [i].ChangeHappinessModifier (happinessMultiplier);
				modifierCells [i].ChangeHealthLossModifier (healthMultiplier);
				modifierCells [i].IncreaseFilthModifier (filthMultiplier);

				if (this.PropType == PropType.Bin) {
					if (removed) {
						modifierCells [i].RemoveBinInRange (this);
					} else {
						modifierCells [i].AddBinInRange (this);
					}
				}
			}
		}
	}

	#endregion

	#region Bin Logic

	private int storedFilth;
	/// <summary>
	/// Clamped to 0..FilthCapacity, so with a capacity of 10, setting 15 stores 10. FilthManager is
	/// notified on every set that leaves the bin at or above half full, not only when it crosses
	/// that line.
	/// </summary>
	public int StoredFilth {
		get { return storedFilth; }
		set {
			storedFilth = value;
			storedFilth = Mathf.Clamp (storedFilth, 0, FilthCapacity);

			if (ShouldBeEmptied ()) {
				FilthManager.BinBecameFilthy (this);
			}
		}
	}

	public bool CanBeEmptied() {
		return GetBinInteractionCell() != null && ShouldBeEmptied();
	}

	public bool ShouldBeEmptied() {
		// Half capacity uses integer division, so a capacity of 7 needs 3 or more filth. A
		// capacity of zero never needs emptying.
		return StoredFilth > 0 && FilthCapacity > 0 && !(StoredFilth < FilthCapacity / 2);
	}

	public float DisplayNotificationFilthAmount() {
		return ((float)StoredFilth /(float)FilthCapacity);
	}

	public bool IsFull() {
		return StoredFilth >= FilthCapacity;
	}

	/// <summary>
	/// With a capacity of 10, filth 4 gives 0, 5 to 9 gives 1, and 10 gives 2.
	/// </summary>
	public int GetBinState() {
		if (!ShouldBeEmptied ()) {
			return 0;
		}

		if (StoredFilth < FilthCapacity) {
			return 1;
		}

		return 2;
	}
		
	public int EmptySpace() {
		return FilthCapacity - StoredFilth;
	}

	public void EmptyBin() {
		StoredFilth = 0;
		FilthManager.BinCleaned (this);
	}

	/// <summary>
	/// A bin is unreachable when none of its neighbours is currently reachable, but it never counts
	/// as unreachable while being relocated. The thought is added or removed to match on each call.
	/// </summary>
	private void UpdateBinState() {
		int state = GetBinState ();
		bool isUnreachable = GetBinInteractionCell () == null;

		// Should not be the case!
		if (IsBeingRelocated) {
			isUnreachable = false;
		}

		// Update the 3D state
		if (this.PropController != null) {
			this.PropController.UpdateBinState (state);
		}

		// Update the UI buble
		if (PropUIController != null) {
			PropUIController.UpdateBinReachability (isUnreachable);
		}

		if (isUnreachable) {
			PatientThoughtManager.Instance.AddThought (CenterCell, ThoughtType.BinUnreachable, this);
		} else {
			PatientThoughtManager.Instance.RemoveThoughtsOfType(ThoughtType.BinUnreachable, null, this);
		}
	}

	#endregion

	#region Interaction logic

	protected TimeObject personInteractionTimer;
	protected bool freeToInteract;

	public bool CleaningTimerActive() {
		return (personInteractionTimer != null && !personInteractionTimer.HasFinished && InteractingPerson != null);
	}

	public float TimerElapsedRatio() {
		if (personInteractionTimer == null) {
			return 0;
		}

		return personInteractionTimer.TimeElapsedRatio;
	}

	/// <summary>
	/// Returns the first reachable neighbour in the order GetCellNeighbours gives them, or null if
	/// there is none.
	/// </summary>
	public GridCell GetBinInteractionCell() {
		List<GridCell> cellNeighbours = CenterCell.GetCellNeighbours (false);
		for (int i = 0; i < cellNeighbours.Count; i++) {
			if (cellNeighbours [i] != null && cellNeighbours [i].IsCurrentlyReachable) {
				return cellNeighbours [i];
			}
		}
		return null;
	}

	#endregion

	#region Queueing logic

	public bool FreeToInteract {
		get { return freeToInteract; }
		set { freeToInteract = value; }
	}

	public bool IsQueueable {
		get { return PropType == PropType.VendingMachine; }
	}

	public override void UpdateStep(float deltaTime)
	{
		base.UpdateStep(deltaTime);

		if (ShouldHandleQueue ()) {
			Person person = PersonQueue [0];
			if (person != null) {
				// A queued person whose target has changed is dropped from the queue instead of
				// being given the prop.
				if (person.CurrentTargetProp == null || person.CurrentTargetProp != this) {
					Debug.LogWarning(person.GetName() + " target prop is not " + this.GetDebugDesc() + ", but is still in queue for that prop! will remove them from queue");
					DequeuePerson(person);
				} else {
					person.FinishedQueuingForProp (this);
				}
			}
		}

		CheckPersonInteraction ();

		if (IsBin) {
			UpdateBinState ();
		}
	}

	public override bool CanEnqueuePerson (Person person)
	{
		return IsQueueable && base.CanEnqueuePerson (person);
	}

	public override bool ShouldHandleQueue ()
	{
		// We shouldn't check queue's if there are no people queued up
		// Or no one is interacting with the prop currently
		return base.ShouldHandleQueue () && FreeToInteract;
	}

	/// <summary>
	/// Reserves the prop before the person arrives, so ShouldHandleQueue stops giving it to the
	/// next queued person.
	/// </summary>
	public virtual void PersonBegunWalkToInteract(Person person) {
		FreeToInteract = false;
		InteractingPerson = person;
	}

	/// <summary>
	/// Benches get no timer. Every other prop times the interaction from now to now plus its
	/// interaction time, and the existing TimeObject is reused when there is one.
	/// </summary>
	public virtual void BeginPersonInteraction(Person person) {
		FreeToInteract = false;
		InteractingPerson = person;
		DequeuePerson (person);

		if (!IsBench) {
			float interactionTime = PropDefinition.GetPropInteractionTime (this.PropType);
			var systemNow = TimeManager.GetFutureDateTime (interactionTime);

			if (personInteractionTimer == null) {
				personInteractionTimer = new TimeObject (TimeManager.Now, systemNow);
			} else {
				personInteractionTimer.InitTimer(TimeManager.Now, systemNow);
			}
		}
	}

	/// <summary>
	/// Only the current interacting person can free the prop; calls for anyone else are ignored.
	/// </summary>
	public virtual void FinishPersonInteraction(Person person) {
		if (person == InteractingPerson) {
			FreeToInteract = true;
			InteractingPerson = null;
			personInteractionTimer = null;
		}
	}

	/// <summary>
	/// Frees the prop if its person now targets something else, telling FilthManager when it is a
	/// bin. Otherwise it ends the interaction through the person once the timer has finished.
	/// </summary>
	private void CheckPersonInteraction() {
		// Invalid status - if this state gets called!
		if(InteractingPerson != null) {
			if(InteractingPerson.CurrentTargetProp != this) {
				Debug.LogError(InteractingPerson.GetName() + " is not interacting with prop " + this.ToString() + ", but prop is still taken! Will free prop...");

				if(PropType == PropType.Bin) {
					FilthManager.InteractingBinMovedOrActionCancelled(CenterCell.BlockRegion, this);
				}
				InteractingPerson = null;
				FreeToInteract = true;
			}

			if (personInteractionTimer != null && InteractingPerson != null) {
				if (personInteractionTimer.HasFinished) {
					InteractingPerson.FinishPropInteraction ();
				}
			}
		}
	}

	#endregion

	#region Overriden base methods

	/// <summary>
	/// Returns false on every path: it blocks dragging for props that cannot move, and otherwise
	/// collects money when enough is stored.
	/// </summary>
	public override bool DetailsSelected ()
	{
		if (!CanBeMoved ()) {
			DisableDrag ();
			return false;
		}

		if (CanCollectMoney ()) {
			CollectMoney (true);
			return false;
		}
		return false;
	}

	public override int CollectMoney(bool createParticles = true)
	{
		if (CanCollectMoney ()) {
			// Achievement progress is counted from the amount held before collection, whatever the
			// prop type.
			AchievementsManager.Instance.AddProgress (AchievementType.VendingMachineCoins, StoredMoney);
		}

		return base.CollectMoney (createParticles);
	}

	public override void DetailsDeselected (){
		base.DetailsDeselected();
	}

	public override string GetName (){
		return propName;
	}

	public override string GetShortDescription (){
		if (InteractingPerson != null) {
			return string.Format(LocalizationManager.GetText("PROP_MISC_CURRENTPATIENT_TEXT"), InteractingPerson.GetName());
		}
		return string.Empty;
	}

	public override string GetLongDescription (){
		return description;
	}

	public override string GetDebugDesc() {
		return PropType + " #" + ItemId;
	}

	public override string ToString ()
	{
		return GetDebugDesc();
	}


	/// <summary>
	/// Two props are equal when they share an id and a center cell; GetHashCode combines the same
	/// two values.
	/// </summary>
	public override bool Equals (object obj)
	{
		if (obj == null || !(obj is Prop)) {
			return false;
		}

		Prop other = obj as Prop;

		return other.ItemId == ItemId && other.CenterCell == CenterCell;
	}

	public override int GetHashCode ()
	{
		int hash = 17;
		hash = (hash * 31) + (int)ItemId;
		hash = (hash * 31) + CenterCell.CellId;
		return hash;
	}

	#endregion
}

/// <summary>
/// Treats props as equal when type and id match, whatever their position, unlike Prop.Equals. A
/// null on either side is never equal, even when both are null.
/// </summary>
public class PropComparer : IEqualityComparer<Prop>
{
	// Some comparing methods!
	public bool Equals(Prop x, Prop y)
	{
		//Check whether any of the compared objects is null.
		if (x == null || y == null)
			return false;

		//Check whether the props' properties are equal.
		return x.PropType == y.PropType && x.ItemId == y.ItemId;
	}

	// If Equals() returns true for a pair of objects 
	// then GetHashCode() must return the same value for these objects.
	public int GetHashCode(Prop obj)
	{
		// Get hash code for the ItemId field.
		return (int)obj.ItemId;
	}
}
