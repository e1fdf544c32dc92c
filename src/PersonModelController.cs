/*
 * Drives the scene view of one Person. Init scales the root, finds the "Model" child, moves the
 * optional "Base" child under it, caches the collider, Animation and Canvas, and places everything
 * at the person's position. While the game loop allows updates, each frame advances the Person
 * first and then runs AnimationUpdateStep, which maps the person's state to a PersonAnimState and
 * plays a matching clip. oneShotAnimDone records whether the one-shot clip for the current state
 * has started, so the next pass can choose the looping variant. Destroy reverses Init and returns
 * the model and root to their pools, and the IInfoObject members forward to the Person.
 */
using UnityEngine;

public abstract class PersonModelController : MonoBehaviour, IPersonModelController, IInfoObject
{
    /// <summary>
    /// InitModel looks this name up among descendants and reads its gameObject directly, so Init
    /// requires such a child; that object is what gets rotated, moved and re-materialed.
    /// </summary>
    public const string ExpectedModelGameobjectName = "Model";
    /// <summary>
    /// Optional child; InitModel reparents it under the model so it follows model moves, and
    /// DestroyBaseObject moves it back under the root before pooling.
    /// </summary>
    public const string ExpectedBaseGameobjectName = "Base";

    /// <summary>
    /// Null after Init(null); GetAnimationStateFromPerson then returns IDLE.
    /// </summary>
    protected Person Person;
    protected GameObject PersonModel;

    private GameObject baseModel;
    /// <summary>
    /// Last state applied; ShouldUpdateAnimState compares it with the person-derived state to
    /// decide whether the running clip may be replaced.
    /// </summary>
    protected PersonAnimState CharAnimState = PersonAnimState.IDLE;
    private Collider personCollider;
    public Canvas PersonCanvas;

    protected Animation CharAnimation;

    /// <summary>
    /// Time.time before which SittingDownLoop queues no further sitting idle clip; the initial 0
    /// lets the first one play at once.
    /// </summary>
    private float idleSittingDownAnimTimer = 0;
    /// <summary>
    /// Cleared on each state change and set by the play methods once their one-shot part starts.
    /// Example on a bench: the first pass yields SITDOWN and SitDown sets the flag; once the clip
    /// ends, the next pass yields SITTING_IDLE_LOOP.
    /// </summary>
    protected bool oneShotAnimDone = false;

    /// <summary>
    /// Keeps the stand-up clip from being queued more than once while the sitting-down clip is
    /// still running; ApplyAnimationEnd clears it.
    /// </summary>
    private bool standUpEnqueued = false;

    public Person GetPerson()
    {
        return Person;
    }

    public GridItem GetGridItem()
    {
        return null;
    }

    void Awake()
    {

    }

    /// <summary>
    /// The order matters: InitModelComponents must run before ResetModelPosition, which moves the
    /// model, collider and canvas it finds.
    /// </summary>
    public virtual void Init(Person person)
    {
        Person = person;

        // With a null person the object gets no scale, components or layer.
        if (Person == null)
        {
            return;
        }

        ScaleObject();
        InitModelComponents();
        SetRootPosition(Person.Position);
        ResetModelPosition();

        // People stay unclickable while visiting another hospital and are clickable otherwise.
        if (GameStateManager.IsVisitingHospital)
        {
            SetColliderLayer(LayerManager.GetInactiveObjectsLayer());
        }
        else
        {
            SetColliderLayer(LayerManager.GetClickableObjectsLayer());
        }

    }

    /// <summary>
    /// InitModel runs first, so a LoadModelProps override can rely on PersonModel. For each
    /// component type, the first match found among the children is cached.
    /// </summary>
    protected virtual void InitModelComponents()
    {
        InitModel();
        LoadModelProps();
        personCollider = GetComponentInChildren<Collider>();
        CharAnimation = GetComponentInChildren<Animation>();
        PersonCanvas = GetComponentInChildren<Canvas>();
    }

    protected virtual void LoadModelProps()
    {
    }

    /// <summary>
    /// A null or empty name leaves the GameObject's current name unchanged.
    /// </summary>
    public void SetName(string name)
    {
        if (name != null && name.Length > 0)
        {
            gameObject.name = name;
        }
    }

    /// <summary>
    /// Clearing oneShotAnimDone makes a reused pooled instance start with the one-shot clip of its
    /// first state.
    /// </summary>
    public void Destroy()
    {
        UnscaleObject();
        DestroyModel();
        DestroyBaseObject();
        oneShotAnimDone = false;
    }

    protected void DestroyBaseObject()
    {
        if (baseModel != null)
        {
            // Base was parented under the model in InitModel. It is moved back under this root
            // before pooling so it stays with the root rather than with the model, which goes to
            // its own pool.
            baseModel.transform.SetParent(gameObject.transform, false);
        }

        MonoPoolObject poolObject = gameObject.GetComponent<MonoPoolObject>();
        if (poolObject != null)
        {
            poolObject.ReturnToPool();
        }
    }

    protected void DestroyModel()
    {
        MonoPoolObject poolObject = PersonModel.GetComponent<MonoPoolObject>();
        if (poolObject != null)
        {
            poolObject.ReturnToPool();
        }
    }

    public GameObject GetGameObj()
    {
        return gameObject;
    }

    void Update()
    {

        UpdateStep();

    }

    /// <summary>
    /// While the game loop says updates should not run, both the simulation and the animation
    /// pause. The Person is advanced first so the animation reads this frame's state.
    /// </summary>
    protected virtual void UpdateStep()
    {

        if (!GameLoopController.ShouldRunUpdate())
        {
            return;
        }

        if (Person != null)
        {
            Person.UpdateStep(Time.deltaTime);
        }

        AnimationUpdateStep();

    }

    /// <summary>
    /// 1 leaves movement speed unchanged; overrides can scale it.
    /// </summary>
    public virtual float GetMovementSpeedModifier()
    {
        return 1;
    }

    void ScaleObject()
    {

        // Undone by UnscaleObject in Destroy, so a pooled object returns at unit scale.
        transform.localScale = new Vector3(2.4f, 2.4f, 2.4f);

    }

    void UnscaleObject()
    {

        transform.localScale = Vector3.one;

    }

    void InitModel()
    {
        PersonModel = transform.FindDeepChild(ExpectedModelGameobjectName).gameObject;

        Transform personFunctionalityTransform = transform.FindDeepChild(ExpectedBaseGameobjectName);

        if (personFunctionalityTransform != null)
        {
            baseModel = personFunctionalityTransform.gameObject;
            // worldPositionStays true keeps Base where it is in the world while making it follow
            // later model moves.
            baseModel.transform.SetParent(PersonModel.transform, true);
        }
    }

    public void SetRootPosition(Vector3 position)
    {

        gameObject.transform.position = position;

    }

    /// <summary>
    /// The argument is a world point, not a direction. The model turns from the person's position
    /// toward it: a person at (0,0,0) and a point at (1,0,1) face halfway between +x and +z. It
    /// returns early when the point equals the person's position.
    /// </summary>
    public void RotateModelTowards(Vector3 direction)
    {
        if (PersonModel == null)
        {
            return;
        }

        Vector3 lookVector = direction - Person.Position;

        if (lookVector == Vector3.zero)
        {
            return;
        }

        Quaternion newRotation = Quaternion.LookRotation(lookVector);
        PersonModel.transform.rotation = newRotation;
    }

    public void SetModelRotation(Vector3 rotation)
    {
        if (PersonModel != null)
        {
            PersonModel.transform.rotation = Quaternion.Euler(rotation);
        }
    }

    public void SetModelRotation(Quaternion rotation)
    {
        if (PersonModel != null)
        {
            PersonModel.transform.rotation = rotation;
        }
    }

    /// <summary>
    /// The model and collider move to the exact point. The canvas takes only x and z and keeps its
    /// own height above the person.
    /// </summary>
    public void SetModelPosition(Vector3 position)
    {
        if (PersonModel != null)
        {
            PersonModel.transform.position = position;
        }

        if (personCollider != null)
        {
            personCollider.transform.position = position;
        }

        if (PersonCanvas != null)
        {
            Vector3 newPosition = new Vector3(position.x, PersonCanvas.transform.position.y, position.z);
            PersonCanvas.transform.position = newPosition;
        }
    }

    /// <summary>
    /// Snaps back to Person.Position, for example after SitModelDown moved the model onto a bench
    /// helper point.
    /// </summary>
    public void ResetModelPosition()
    {
        SetModelPosition(Person.Position);
    }

    public void SetColliderLayer(int layer)
    {

        // Looks up the first child collider at call time instead of using the cached
        // personCollider.
        Collider collider = GetComponentInChildren<Collider>();
        if (collider != null)
        {
            collider.gameObject.layer = layer;
        }
    }

    /// <summary>
    /// Staff take a material chosen by ModelVariation modulo the array length, so variation 5 with
    /// 3 materials gives index 2. Patients take their illness material, unless the illness is
    /// special or they are VIP, in which case they take their subclass material.
    /// </summary>
    public void ReplaceModelMaterial()
    {
        if (Person == null)
        {
            return;
        }

        SkinnedMeshRenderer rendererObject = PersonModel.GetComponentInChildren<SkinnedMeshRenderer>();
        if (rendererObject == null)
        {
            Debug.LogError("Couldn't find a skinned mesh renderer in model for " + Person.PersonType);
            return;
        }

        Patient patient = Person as Patient;
        Staff staffMember = Person as Staff;

        if (staffMember != null)
        {
            Material[] mats = PersonManager.GetMaterialsForStaff(staffMember.PersonType, staffMember.Gender);
            int modVariation = staffMember.ModelVariation;
            modVariation = modVariation % mats.Length;

            rendererObject.material = mats[modVariation];

        }
        else if (patient != null)
        {

            if (!IllnessManager.IsIllnessTypeSpecial(patient.Illness.IllnessType) && patient.PatientClass != PatientClass.Vip)
            {
                rendererObject.material = ResourcesManager.Instance.GetIllnessMaterial(patient.Illness.IllnessType);
            }
            else
            {
                rendererObject.material = ResourcesManager.Instance.GetSubclassMaterial(patient.PatientSubClass);
            }

        }

    }

    protected void ChangeAnimationState(PersonAnimState newState)
    {
        // Only records the state; PlayAnimBasedOnState does the playing.
        CharAnimState = newState;
    }

    public void AnimationUpdateStep()
    {

        if (!ShouldPlayAnimation())
        {
            return;
        }

        // Order: ApplyAnimationEnd handles the outgoing state, then the new state is read with the
        // old oneShotAnimDone. The flag is then cleared and the play method sets it again.
        if (ShouldUpdateAnimState())
        {

            ApplyAnimationEnd();
            PersonAnimState animState = GetAnimationStateFromPerson();
            ChangeAnimationState(animState);
            oneShotAnimDone = false;
            PlayAnimBasedOnState();
        }

    }

    /// <summary>
    /// Decides whether the running clip may be cut. For a walking target, only
    /// PATIENT_DISGUSTED_WALK holds while a clip still plays. For any other target, a switch is
    /// allowed when nothing plays or the current state is walking or a loop. One-shots such as
    /// SITDOWN, STANDUP or PUSHBUTTON therefore finish first.
    /// </summary>
    protected virtual bool ShouldUpdateAnimState()
    {
        PersonAnimState animState = GetAnimationStateFromPerson();

        if (animState == PersonAnimState.WALK)
        {
            return !IsPlayingAnimation() || CharAnimState != PersonAnimState.PATIENT_DISGUSTED_WALK;
        }
        else
        {
            return !IsPlayingAnimation() || CharAnimState == PersonAnimState.WALK || CharAnimState == PersonAnimState.STANDING_IDLE_LOOP || CharAnimState == PersonAnimState.ROOM_INTERACTING || CharAnimState == PersonAnimState.ROOM_INTERACTING_LOOP || CharAnimState == PersonAnimState.SITTING_IDLE_LOOP;
        }

    }

    protected virtual void ApplyAnimationEnd()
    {

        // Leaving STANDUP clears the person's standing flag and the enqueue guard, then undoes the
        // bench placement.
        if (CharAnimState == PersonAnimState.STANDUP)
        {
            if (Person != null)
            {
                Person.IsStandingUp = false;
            }
            standUpEnqueued = false;

            ResetModelPosition();
        }

    }

    protected virtual PersonAnimState GetAnimationStateFromPerson()
    {

        if (Person == null)
        {
            return PersonAnimState.IDLE;
        }

        Person.PersonState currentState = Person.CurrentPersonState;

        // Standing up takes precedence over every person state.
        if (Person.IsStandingUp)
        {
            return PersonAnimState.STANDUP;
        }

        switch (currentState)
        {
            case Person.PersonState.Idle:
                if (oneShotAnimDone)
                {
                    return PersonAnimState.STANDING_IDLE_LOOP;
                }
                else
                {
                    return PersonAnimState.IDLE;
                }

            case Person.PersonState.Walking:
                return PersonAnimState.WALK;

            case Person.PersonState.PropInteracting:

                // Bench props lead to sitting, and other props lead to a button push followed by
                // plain idle. Without a target prop the person idles.
                if (Person.CurrentTargetProp == null)
                {
                    return PersonAnimState.IDLE;
                }
                else if (Person.CurrentTargetProp.IsBench)
                {
                    if (oneShotAnimDone)
                    {
                        return PersonAnimState.SITTING_IDLE_LOOP;
                    }
                    else
                    {
                        return PersonAnimState.SITDOWN;
                    }
                }
                else
                {
                    if (oneShotAnimDone)
                    {
                        return PersonAnimState.IDLE;
                    }
                    else
                    {
                        return PersonAnimState.PUSHBUTTON;
                    }
                }

            case Person.PersonState.RoomInteracting:
                if (oneShotAnimDone)
                {
                    return PersonAnimState.ROOM_INTERACTING_LOOP;
                }
                else
                {
                    return PersonAnimState.ROOM_INTERACTING;
                }

            default:
                return PersonAnimState.IDLE;
        }
    }

    private void PlayAnimBasedOnState()
    {

        // States with no case here, such as PATIENT_DISGUSTED_WALK, start no clip.
        switch (CharAnimState)
        {
            case PersonAnimState.IDLE:
                StandingIdle();
                break;
            case PersonAnimState.WALK:
                Walk();
                break;
            case PersonAnimState.SITDOWN:
                SitDown();
                break;
            case PersonAnimState.STANDUP:
                StandUp();
                break;
            case PersonAnimState.SITTING_IDLE_LOOP:
                SittingDownLoop();
                break;
            case PersonAnimState.ROOM_INTERACTING:
                InteractWithRoom();
                break;
            case PersonAnimState.ROOM_INTERACTING_LOOP:
                InteractWithRoomLoop();
                break;
            case PersonAnimState.PUSHBUTTON:
                PushButton();
                break;
            case PersonAnimState.STANDING_IDLE_LOOP:
                StandingIdleLoop();
                break;
        }

    }

    public bool ShouldPlayAnimation()
    {
        // Also false when no Animation component was found, which makes AnimationUpdateStep do
        // nothing.
        return CharAnimation != null && GameLoopController.ShouldRunUpdate();
    }

    public bool IsPlayingAnimation()
    {
        return CharAnimation != null && CharAnimation.isPlaying;
    }

    /// <summary>
    /// Resolves a short name to the first clip state whose name contains it, in the Animation's own
    /// order, and falls back to the input when none match.
    /// </summary>
    public string GetRealAnimName(string name)
    {
        foreach (AnimationState state in CharAnimation)
        {
            if (state.name.Contains(name))
            {
                return state.name;
            }
        }

        return name;
    }

    protected void PlayAnimation(string name)
    {
        // StopAll ends every other clip. A missing clip is only logged.
        if (CharAnimation.GetClip(GetRealAnimName(name)) != null)
        {
            CharAnimation.Play(GetRealAnimName(name), PlayMode.StopAll);
        }
        else
        {
            Debug.LogError("Couldn't find animation with name `" + name + "`");
        }

    }

    protected void PlayQueuedAnimation(string name)
    {
        if (CharAnimation.GetClip(GetRealAnimName(name)) != null)
        {
            // CompleteOthers starts the clip once the clips already playing have finished.
            CharAnimation.PlayQueued(GetRealAnimName(name), QueueMode.CompleteOthers);
        }
        else
        {
            Debug.LogError("Couldn't find animation with name `" + name + "`");
        }
    }

    protected virtual void Walk()
    {

        PlayAnimation(GetRealAnimName("Walk"));

    }

    protected virtual void StandingIdle()
    {
        // Wheelchair patients play the sitting transition once instead of stopping.
        if (IsPersonWheelchairBound() && !oneShotAnimDone)
        {
            PlayAnimation(GetRealAnimName("SittingTransition"));
            oneShotAnimDone = true;
            return;
        }

        // the walk animations are weird, so stopping before one causes them to T-pose
        // if there's a walk clip, sample the animation for its first frame and stop
        AnimationClip walkClip = CharAnimation.GetClip(GetRealAnimName("Walk"));
        if (walkClip != null)
        {
            walkClip.SampleAnimation(gameObject, 0);
        }
        CharAnimation.Stop();

        oneShotAnimDone = true;
    }

    protected virtual void StandingIdleLoop()
    {
        oneShotAnimDone = true;

        // Wheelchair patients stay seated and use the sitting loop.
        if (IsPersonWheelchairBound())
        {
            SittingDownLoop();
            return;
        }

        // some people don't have standing idle loops, so don't play the animation if they don't
        AnimationClip idleClip = CharAnimation.GetClip(GetRealAnimName("StandingIdle"));
        if (idleClip != null)
        {
            PlayAnimation(GetRealAnimName("StandingIdle"));
        }
    }

    protected virtual void InteractWithRoom()
    {
    }

    protected virtual void InteractWithRoomLoop()
    {
    }

    protected void SitDown()
    {
        oneShotAnimDone = true;
        // Wheelchair patients are already seated, so they get only the transition and no bench
        // placement.
        if (IsPersonWheelchairBound())
        {
            PlayAnimation("SittingTransition");
            return;
        }

        SitModelDown();
        PlayAnimation("SittingDown");
    }

    private void SitModelDown()
    {
        // Only bench props move the model. It goes to the bench's helper point for the bench's
        // current rotation and faces the prop's interaction direction; ApplyAnimationEnd restores
        // the position on stand-up.
        if (Person.CurrentTargetProp == null || !Person.CurrentTargetProp.IsBench)
        {
            return;
        }

        GameObject helperPlaceholder = Person.CurrentTargetProp.PropController.GetPatientHelper((int)Person.CurrentTargetProp.CurrentItemRotation);
        if (helperPlaceholder != null)
        {
            Vector3 newPosition = helperPlaceholder.transform.position;
            SetModelPosition(newPosition);
        }

        SetModelRotation(Person.CurrentTargetProp.PropController.GetInteractionDirection());
    }

    /// <summary>
    /// This runs on every update while sitting, because SITTING_IDLE_LOOP always permits a state
    /// update. The timer spaces the clips out: with a spacing of 4, the next clip comes after 4 to
    /// 8 seconds, and each of the two variants is picked about half the time.
    /// </summary>
    protected void SittingDownLoop()
    {
        oneShotAnimDone = true;

        if (!ShouldAnimateIdleSitting())
        {
            return;
        }

        float animSpacing = HossimSettings.SittingDownIdleAnimationsSpacing;
        animSpacing = Random.Range(animSpacing, animSpacing * 2);
        idleSittingDownAnimTimer = Time.time + animSpacing;

        float randomValue = Random.value;

        if (randomValue > 0.5f)
        {
            PlayQueuedAnimation("SittingIdle1");
        }
        else
        {
            PlayQueuedAnimation("SittingIdle2");
        }

    }

    bool ShouldAnimateIdleSitting()
    {
        // Requires that no clip is playing and the spacing time has passed.
        return ShouldPlayAnimation() && !IsPlayingAnimation() && Time.time > idleSittingDownAnimTimer;
    }

    void StandUp()
    {
        oneShotAnimDone = true;
        if (IsPersonWheelchairBound())
        {
            return;
        }

        // If the sitting-down clip is still playing, stand-up is queued once to follow it;
        // otherwise stand-up plays at once. Wheelchair patients skip it.
        if (CharAnimation.IsPlaying(GetRealAnimName("SittingDown")))
        {
            if (!standUpEnqueued)
            {
                PlayQueuedAnimation(GetRealAnimName("StandUp"));
                standUpEnqueued = true;
            }
        }
        else
        {
            PlayAnimation(GetRealAnimName("StandUp"));
        }

    }

    void PushButton()
    {
        oneShotAnimDone = true;
        if (Person.CurrentTargetProp != null)
        {
            // Handymen at a bin face the bin's position; everyone else faces the prop's
            // interaction direction.
            if (Person as Handyman != null && Person.CurrentTargetProp.IsBin)
            {
                RotateModelTowards(Person.CurrentTargetProp.Position);
            }
            else
            {
                SetModelRotation(Person.CurrentTargetProp.PropController.GetInteractionDirection());
            }
        }

        PlayAnimation("PushButton");

    }

    bool IsPersonWheelchairBound()
    {
        return Person as Patient != null
            && (Person as Patient).IsWheelchairGrandpa();
    }

    #region IInfoObject

    /// <summary>
    /// The info members forward to the Person and require Init to have received a non-null person.
    /// </summary>
    public string GetName()
    {
        return Person.GetName();
    }

    public string GetShortName()
    {
        return Person.GetShortName();
    }

    public string GetShortDescription()
    {
        return Person.GetShortDescription();
    }

    public string GetLongDescription()
    {
        return Person.GetLongDescription();
    }

    public string GetDebugDesc()
    {
        return Person.GetDebugDesc();
    }

    public bool DetailsSelected()
    {
        return Person.DetailsSelected();
    }

    public void DetailsDeselected()
    {
        Person.DetailsDeselected();
    }

    public Vector3 GetPosition()
    {
        return Person.GetPosition();
    }

    #endregion

    /// <summary>
    /// A null object is ignored.
    /// </summary>
    protected void ToggleProp(GameObject obj, bool flag)
    {
        if (obj != null)
        {
            obj.SetActive(flag);
        }
    }

}
