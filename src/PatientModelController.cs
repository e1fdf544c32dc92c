/*
 * Adds patient-specific animation on top of PersonModelController. Inside a room it picks sitting
 * or standing animations using the StandingRooms set. On very filthy cells it swaps in a disgusted
 * walk, whose clip time slows or stops movement. After treatment it plays a happy or sad reaction
 * once, and on each update step it shows the VIP or regular base object to match the patient
 * class.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using System.Linq;

public class PatientModelController : PersonModelController
{
    /// <summary>
    /// Room types where patients stand while being served; every other room type makes them sit.
    /// </summary>
    public static readonly HashSet<RoomType> StandingRooms;

    public const string PatientThumbsUpAnim = "Patient thumbs up";
    public const string PatientHappyAnim = "Patient happy";
    public const string PatientDisgustedWalkAnim = "DisgustedWalk";
    public const string PatientSadAnim = "Patient sad";
    public const string PatientAngryAnim = "Patient angry";

    static PatientModelController()
    {
        StandingRooms = new HashSet<RoomType>(new RoomTypeComparer());
        StandingRooms.Add(RoomType.Pharmacy);
        StandingRooms.Add(RoomType.Reception);
        StandingRooms.Add(RoomType.Cardiologist);
        StandingRooms.Add(RoomType.Cafe);
        StandingRooms.Add(RoomType.TreatmentRoom);
        StandingRooms.Add(RoomType.Ward);
        StandingRooms.Add(RoomType.Dermatology);
        StandingRooms.Add(RoomType.Ultrasound);
        StandingRooms.Add(RoomType.Laser);
        StandingRooms.Add(RoomType.Ophtamology);
    }

    /// <summary>
    /// This is reset on every Init, so the post-treatment reaction plays once per initialization.
    /// </summary>
    private bool curedAnimPlayed = false;

    private Patient patient;
    private GameObject vipBase;
    private const string vipBaseName = "vip_base";
    private GameObject regularBase;
    private const string regularBaseName = "regular_base";
    private GridCell disgustedWalkCell;

    public override void Init(Person person)
    {
        base.Init(person);
        this.patient = person as Patient;
        ChangeAnimationState(PersonAnimState.IDLE);
        this.curedAnimPlayed = false;
    }

    protected override void InitModelComponents()
    {
        base.InitModelComponents();

        // A missing base child leaves its field null, and UpdatePatientBaseDisplay then skips it.
        var vipBaseTransform = this.transform.FindDeepChild(vipBaseName);
        if(vipBaseTransform != null)
        {
            this.vipBase = vipBaseTransform.gameObject;
        }

        var regularBaseTransform = this.transform.FindDeepChild(regularBaseName);
        if(regularBaseTransform != null)
        {
            this.regularBase = regularBaseTransform.gameObject;
        }
    }

    protected override void UpdateStep()
    {
        base.UpdateStep();

        UpdatePatientBaseDisplay();
    }

    private void UpdatePatientBaseDisplay()
    {
        if(this.patient != null)
        {
            bool isVip = this.patient.PatientClass == PatientClass.Vip;

            if(this.vipBase != null)
            {
                this.vipBase.SetActive(isVip);
            }

            if(this.regularBase != null)
            {
                this.regularBase.SetActive(!isVip);
            }
        }
    }

    protected override void InteractWithRoom()
    {
        if (!StandingRooms.Contains(Person.CurrentTargetRoom.RoomType))
        {
            SitDown();
        }
        else
        {
            StandingIdle();
        }
    }

    protected override void InteractWithRoomLoop()
    {
        if (StandingRooms.Contains(Person.CurrentTargetRoom.RoomType))
        {
            StandingIdleLoop();
        }
        else
        {
            SittingDownLoop();
        }

        oneShotAnimDone = true;
    }

    protected override void StandingIdle()
    {
        if (!CheckCuredIdleAnim())
        {
            base.StandingIdle();
        }
    }

    protected override void StandingIdleLoop()
    {
        if (!CheckCuredIdleAnim())
        {
            base.StandingIdleLoop();
        }
    }

    protected override void Walk()
    {
        if (this.patient == null)
            return;

        // The disgusted walk triggers once per cell. It never triggers on the cell the patient
        // dirtied itself, on a room exit, or again on the cell it last reacted to.
        if (this.patient.CurrentCell.IsReallyFilthy && this.patient.CurrentCell != this.patient.CellMadeFilthy
            && this.patient.CurrentCell != this.disgustedWalkCell && !this.patient.CurrentCell.IsRoomExit)
        {
            this.disgustedWalkCell = this.patient.CurrentCell;
            PlayDisgustedWalk();
        }
        else
        {
            base.Walk();
        }
    }

    void PlayDisgustedWalk()
    {
        if (this.patient == null)
            return;

        if(this.patient.IsWheelchairGrandpa() || this.patient.IsWalkerGrandma())
        {
            //Old people have their own walkcycle
            base.Walk();
            return;
        }

        PlayAnimation(PatientDisgustedWalkAnim);
        ChangeAnimationState(PersonAnimState.PATIENT_DISGUSTED_WALK);
    }

    /// <summary>
    /// During the disgusted walk, speed follows the clip time: 1.35 between 0.8 and 1.0, 0.35
    /// between 1.25 and 1.6, and 0 otherwise. So at 0.9 the patient lurches forward, and at 1.1 it
    /// stands still. Errors reading the clip are logged and also give 0.
    /// </summary>
    public override float GetMovementSpeedModifier()
    {
        if (CharAnimState == PersonAnimState.PATIENT_DISGUSTED_WALK)
        {
            try
            {
                float animTime = this.CharAnimation[PatientDisgustedWalkAnim].time;
                if (animTime > 0.8 && animTime < 1.0f)
                {
                    return 1.35f;
                }
                else if (animTime > 1.25 && animTime < 1.6f)
                {
                    return 0.35f;
                }

                return 0;
            }
            catch(Exception ex)
            {
                CrashManager.LogException("BadAnimationState", ex.Message);
                return 0;
            }
        }

        return base.GetMovementSpeedModifier();
    }

    /// <summary>
    /// This fires once per Init, when the patient reaches CuredIdle2. It returns true even when the
    /// old-patient check skips the animation, so the base idle is not started on that call.
    /// </summary>
    bool CheckCuredIdleAnim()
    {
        var patient = this.Person as Patient;
        if (patient == null)
        {
            return false;
        }

        if (patient.CurrentPatientState == Patient.PatientState.CuredIdle2 && !this.curedAnimPlayed)
        {
            if (patient.IsCuredSuccessfully)
            {
                PlayHappyAnim();
            }
            else
            {
                PlaySadAnim();
            }

            this.curedAnimPlayed = true;

            return true;
        }

        return false;
    }

    void PlayHappyAnim()
    {
        var patient = this.Person as Patient;
        if (patient == null)
            return;

        if (patient.IsWheelchairGrandpa() || patient.IsWalkerGrandma())
        {
            //Old people have their own walkcycle
            return;
        }

        // Random.value never exceeds 1, so the happy animation is always the one played.
        if (UnityEngine.Random.value > 100)//For now, no thumbsup anim
        {
            PlayAnimation(PatientThumbsUpAnim);
        }
        else
        {
            PlayAnimation(PatientHappyAnim);
        }

        ChangeAnimationState(PersonAnimState.PATIENT_HAPPY);
    }

    void PlaySadAnim()
    {
        var patient = this.Person as Patient;
        if (patient == null)
            return;

        if (patient.IsWheelchairGrandpa() || patient.IsWalkerGrandma())
        {
            //Old people have their own walkcycle
            return;
        }

        // For the same reason, the sad animation always plays here.
        if (UnityEngine.Random.value > 100)//For now, no angry anim
        {
            PlayAnimation(PatientAngryAnim);
        }
        else
        {
            PlayAnimation(PatientSadAnim);
        }

        ChangeAnimationState(PersonAnimState.PATIENT_SAD);
    }
}
