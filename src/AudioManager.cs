/*
 * Plays the game's audio through three child AudioSources: music tracks loaded asynchronously from
 * Resources, one-shot effects loaded on first use and cached, and ambient clips with periodic
 * public-address announcements. Awake keeps one instance alive across scenes and runs Init, which
 * creates the sources and then sets up music, effects and background noise in that order.
 * FixedUpdate then drives the music and background loops. Music and background mute states are
 * saved through PlayerPrefsManager, while the effects mute starts from DoozyUI's sound switch.
 * Some effect volumes shrink as the camera zooms out or as the source moves away from screen
 * centre.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    //Singleton
    private static AudioManager instance = null;

    /// <summary>
    /// Each value maps to a clip path in FxSoundTrackNames; a value without an entry would play
    /// nothing, because GetLoadedSoundFx returns null for it.
    /// </summary>
    public enum SoundFXType
    {
        MenuButtonClickSoft,
        ButtonMouth1,
        BuildingConstruction,
        DoorSlide,
        CoinJingleMusic,
        CoinJingle,
        CoinCheckout,
        HospitalPA1,
        HospitalPA2,
        HospitalPA3,
        HospitalPA4,
        HospitalPA5,
        FemaleSelection1,
        FemaleSelection2,
        FemaleSelection3,
        FemaleSelection4,
        MaleSelection1,
        MaleSelection2,
        MaleSelection3,
        MaleSelection4,
        ItemAdd1,
        ItemAdd2,
        ItemAdd3,
        ItemClick1,
        ItemClick2,
        ItemClick3,
        ItemClick4,
        WhPackageOrdered,
        WhPackageOpened,
        WhPackageArrived,
        PatientHealed,
        BenchPlacement,
        QuestCompleted,
        QuestCompletedChoir,
        FireDoctor,
        SimpleBlip,
        RestDoctor1,
        RestDoctor2,
        DoctorBackToWork,
        InvalidPlacement,
        RoomPlacement,
        PatientGivenCure,
        DialogCompleted,
        Popup3
    }

    /// <summary>
    /// Volumes restored on unmute; muting sets the desired volume to 0 rather than stopping
    /// playback.
    /// </summary>
    public const float DefaultMusicVolume = 0.5f;
    public const float DefaultBGNoiseVolume = 0.45f;

    //Sources for AudioClips
    private AudioSource musicSource;
    private AudioSource fxSource;
    private AudioSource backgroundNoiseSource;

    //Audio settings
    private bool initialized = false;

    #region MUSIC

    /// <summary>
    /// Falls back to searching the scene when Awake has not run yet or the instance was destroyed,
    /// and returns null if no AudioManager exists.
    /// </summary>
    public static AudioManager Instance 
    {
        get
        {
            if (instance == null) 
            {
                instance = FindObjectOfType<AudioManager>();
            }

            return instance;
        }
    }

    /// <summary>
    /// A missing source triggers CreateAudioSources, which builds all three sources at once; in
    /// testing mode nothing is created and null is returned.
    /// </summary>
    public AudioSource FxSource
    {
        get
        {
            if (fxSource == null)
            {
                CreateAudioSources();
            }
            return fxSource;
        }
        set
        {
            fxSource = value;
        }
    }

    public AudioSource MusicSource
    {
        get
        {
            if (musicSource == null)
            {
                CreateAudioSources();
            }
            return musicSource;
        }
        set
        {
            musicSource = value;
        }
    }

    public AudioSource BackgroundNoiseSource 
    {
        get 
        {
            if (backgroundNoiseSource == null) 
            {
                CreateAudioSources();
            }

            return backgroundNoiseSource;
        }
        set 
        {
            backgroundNoiseSource = value;
        }
    }

    #endregion
    /// <summary>
    /// Gives music, effects and background noise their own child GameObject and AudioSource, so
    /// each channel keeps its own clip and volume, and stopping one leaves the others playing.
    /// </summary>
    private void CreateAudioSources() 
    {
        // In testing mode no sources exist, so the source properties return null and the play
        // methods do nothing.
        if (HossimSettings.IsTesting)
        {
            return;
        }
        GameObject musicGameObject = new GameObject("Music");
        GameObject fxGameObject = new GameObject("Sound FX");
        GameObject backgroundNoiseGameObject = new GameObject("Background noise");

        // Parenting ties the sources to this manager, which Awake marks DontDestroyOnLoad, so they
        // survive scene loads with it.
        musicGameObject.transform.parent = this.gameObject.transform;
        fxGameObject.transform.parent = this.gameObject.transform;
        backgroundNoiseGameObject.transform.parent = this.gameObject.transform;

        musicSource = musicGameObject.AddComponent<AudioSource>();
        fxSource = fxGameObject.AddComponent<AudioSource>();
        backgroundNoiseSource = backgroundNoiseGameObject.AddComponent<AudioSource>();
    }

    //Sound FX
    public static Dictionary<SoundFXType, string> FxSoundTrackNames = new Dictionary<SoundFXType, string>()
    {
        { SoundFXType.MenuButtonClickSoft, "Click_Standard_00"},
        { SoundFXType.ButtonMouth1, "Mouth_05"},
        { SoundFXType.BuildingConstruction, "Building construction"},
        { SoundFXType.DoorSlide, "Doors 2"},

        { SoundFXType.CoinJingleMusic, "Coin_Money w_Music"},
        { SoundFXType.CoinJingle, "Coin_Money"},
        { SoundFXType.CoinCheckout, "Cash bonus doctor"},

        { SoundFXType.HospitalPA1, "PA Female 1"},
        { SoundFXType.HospitalPA2, "PA Female 2"},
        { SoundFXType.HospitalPA3, "PA Female 3"},
        { SoundFXType.HospitalPA4, "PA Female 4"},
        { SoundFXType.HospitalPA5, "PA Female 5"},

        { SoundFXType.FemaleSelection1, "People/Female/Selection/Patient select female 1"},
        { SoundFXType.FemaleSelection2, "People/Female/Selection/Patient select female 2"},
        { SoundFXType.FemaleSelection3, "People/Female/Selection/Patient select female 3"},
        { SoundFXType.FemaleSelection4, "People/Female/Selection/Patient select female 4"},

        { SoundFXType.MaleSelection1, "People/Male/Selection/Patient select male 1"},
        { SoundFXType.MaleSelection2, "People/Male/Selection/Patient select male 2"},
        { SoundFXType.MaleSelection3, "People/Male/Selection/Patient select male 3"},
        { SoundFXType.MaleSelection4, "People/Male/Selection/Patient select male 4"},

        { SoundFXType.ItemAdd1, "Add item to package High1"},
        { SoundFXType.ItemAdd2, "Add item to package High2"},
        { SoundFXType.ItemAdd3, "Add item to package High3"},
        { SoundFXType.ItemClick1, "Add item to package Low1"},
        { SoundFXType.ItemClick2, "Add item to package Low2"},
        { SoundFXType.ItemClick3, "Add item to package Medium1"},
        { SoundFXType.ItemClick4, "Add item to package Medium2"},

        { SoundFXType.WhPackageOrdered, "Open supply store new"},
        { SoundFXType.WhPackageOpened, "Order package"},
        { SoundFXType.WhPackageArrived, "Package arrived"},

        { SoundFXType.BenchPlacement, "Bench build"},
        { SoundFXType.QuestCompleted, "Quest completed"},
        { SoundFXType.QuestCompletedChoir, "Quest completed choir"},

        { SoundFXType.FireDoctor, "Fire doctor"},
        { SoundFXType.SimpleBlip, "Hire doctor"},
        { SoundFXType.RestDoctor1, "Send doctor to rest"},
        { SoundFXType.RestDoctor2, "Send doctor to rest v2"},
        { SoundFXType.DoctorBackToWork, "Call doctor from rest"},

        { SoundFXType.InvalidPlacement, "Invalid place for room"},
        { SoundFXType.RoomPlacement, "Room placement"},

        { SoundFXType.PatientGivenCure, "Patient takes the medicine"},

        { SoundFXType.DialogCompleted, "Present received"},

        { SoundFXType.PatientHealed, "Patient healed"},

        { SoundFXType.Popup3, "Popup 3"},
    };

    /// <summary>
    /// A gender with no entry makes PlayRandomPersonSelectionSound return without playing anything.
    /// </summary>
    private static Dictionary<PersonGender, List<SoundFXType>> PersonSelectionSounds = new Dictionary<PersonGender, List<SoundFXType>>()
    {
        {PersonGender.Male, new List<SoundFXType>(){SoundFXType.MaleSelection1,SoundFXType.MaleSelection2,SoundFXType.MaleSelection3,SoundFXType.MaleSelection4} },
        {PersonGender.Female, new List<SoundFXType>(){SoundFXType.FemaleSelection1,SoundFXType.FemaleSelection2,SoundFXType.FemaleSelection3,SoundFXType.FemaleSelection4} },
    };

    private static List<SoundFXType> WhItemAddSounds = new List<SoundFXType>() { SoundFXType.ItemAdd1, SoundFXType.ItemAdd2, SoundFXType.ItemAdd3 };
    private static List<SoundFXType> WhItemClickSounds = new List<SoundFXType>() { SoundFXType.ItemClick1, SoundFXType.ItemClick2, SoundFXType.ItemClick3, SoundFXType.ItemClick4 };

    //Music
    public static string[] MusicTrackNames = new string[]
    { 
        "Main loop 1 MASTER simple",
    };
    /// <summary>
    /// Static, so a manager created later skips reloading and reuses the static MusicTracks and
    /// FxSoundTracks.
    /// </summary>
    private static bool musicLoaded = false;
    private static bool soundFXLoaded = false;
    public static AudioClip[] MusicTracks;
    public static int CurrentMusicTrackIndex = 0;
    public TimeObject NextMusicTimer = null; //NOT static because it might be recreated on a new game
    public bool isMusicPlaying = false;
    public static float DesiredMusicVolume = DefaultMusicVolume;
    /// <summary>
    /// Every assignment writes player prefs and commits: a muted state is stored by passing null
    /// and an unmuted one by passing "1".
    /// </summary>
    private static bool musicMuted = false;public static bool MusicMuted 
    {
        get => musicMuted; 
        set
        {
            musicMuted = value;
            if (musicMuted)
            {
                PlayerPrefsManager.SetMusicMute(null);
            }
            else
            {
                PlayerPrefsManager.SetMusicMute("1");
            }
            PlayerPrefsManager.Commit();
        }
    }

    /// <summary>
    /// Null before tracks are loaded or when the index runs past the end of MusicTracks.
    /// </summary>
    public static AudioClip CurrentMusicTrack 
    {
        get 
        {
            if (MusicTracks != null && MusicTracks.Length > CurrentMusicTrackIndex)
            {
                return MusicTracks[CurrentMusicTrackIndex];
            }
            return null;
        }
    }

    //SoundFX
    public static float DesiredSoundFxVolume = 1.0f;

    /// <summary>
    /// Unlike music and background mute, this flag is not saved here; InitSoundFx derives it from
    /// DoozyUI's sound switch.
    /// </summary>
    public static bool SoundFxMuted = false;

    /// <summary>
    /// Created empty by InitSoundFx and filled on demand by GetLoadedSoundFx; PaSystemUpdateStep
    /// also reads it to time the next announcement.
    /// </summary>
    public static Dictionary<SoundFXType, AudioClip> FxSoundTracks;

    //Background noise
    public static float DesiredBackgroundNoiseVolume = 1.0f;
    
    private static bool backgroundNoiseMuted = false;
    /// <summary>
    /// Saved the same way as MusicMuted; it also gates PA announcements, which play through
    /// PlayBackgoundFX.
    /// </summary>
    public static bool BackgroundNoiseMuted 
    {
        get => backgroundNoiseMuted; 
        set
        {
            backgroundNoiseMuted = value;
            if (backgroundNoiseMuted)
            {
                PlayerPrefsManager.SetBackgroundNoiseMute(null);
            }
            else
            {
                PlayerPrefsManager.SetBackgroundNoiseMute("1");
            }
            PlayerPrefsManager.Commit();
        }
    }
    /// <summary>
    /// All clips in backgroundTracksFolder, loaded at once; one is picked at random whenever the
    /// background source goes idle.
    /// </summary>
    private AudioClip[] backgroundTracks;
    private static string backgroundTracksFolder = "Audio/Background";
    private bool backgroundLoaded = false;

    private static readonly List<SoundFXType> paSystemSounds = new List<SoundFXType>()
    {
        SoundFXType.HospitalPA1,
        SoundFXType.HospitalPA2,
        SoundFXType.HospitalPA3,
        SoundFXType.HospitalPA4, 
        SoundFXType.HospitalPA5
    };

    /// <summary>
    /// Seconds left until the next PA announcement, counted down in PaSystemUpdateStep.
    /// </summary>
    private float PaSystemTimer;

    /// <summary>
    /// Goes through the toggles instead of setting the flags, so music and background noise also
    /// get their volumes restored and the new state saved; DoozyUI's own sound is switched on as
    /// well.
    /// </summary>
    public void EnableAllSounds()
    {
        if (BackgroundNoiseMuted)
        {
            Instance.ToggleBackgroundNoiseMute();
        }

        if (MusicMuted)
        {
            Instance.ToggleMusicMute();
        }

        if (SoundFxMuted)
        {
            Instance.ToggleSoundFxMute();
        }

        if (!DoozyUI.UIManager.isSoundOn)
        {
            DoozyUI.UIManager.ToggleSound();
        }
    }

    /// <summary>
    /// Runs once per instance. The sources must exist before InitBackgroundNoise, whose mute toggle
    /// does nothing without a source. In testing mode initialized stays false, so UpdateStep never
    /// does any work.
    /// </summary>
    public void Init()
    {
        if (initialized)
        {
            return;
        }

        if (HossimSettings.IsTesting)
        {
            return;
        }

        CreateAudioSources();
        InitMusic();
        InitSoundFx();
        InitBackgroundNoise();
        initialized = true;
    }

    /// <summary>
    /// The first AudioManager becomes the singleton and initialises; any later one destroys its
    /// whole GameObject.
    /// </summary>
    private void Awake()
    {
        DontDestroyOnLoad(this);

        if (instance == null || instance == this)
        {
            instance = this;
            Init();
        }
        else
        {
            Destroy(gameObject);
        }
    }
   
    public void FixedUpdate()
    {
        UpdateStep(Time.deltaTime);
    }

    public void UpdateStep(float deltaTime)
    {
        if (!initialized) { return; }
        MusicUpdateStep();
        BackgroundNoiseUpdateStep();
    }

    public void InitMusic()
    {
        // Sets the flag to the opposite of GetIsMusicMuted and then toggles, which lands back on
        // that value while applying the matching volume (DefaultMusicVolume or 0) and saving it
        // again.
        MusicMuted = !PlayerPrefsManager.GetIsMusicMuted();
        ToggleMusicMute();

        // Starts and ends at the current time, so no wait is scheduled before the first track.
        NextMusicTimer = new TimeObject(TimeManager.Now, TimeManager.Now);

        // Runs as a coroutine; isLoadingMusic holds off MusicUpdateStep until it completes.
        StartCoroutine(LoadMusicTracks());
    }

    /// <summary>
    /// Loads each name from Resources/Audio/Music asynchronously, polling every half second and
    /// pausing a second between tracks; a clip that fails to load leaves a null slot, which
    /// PlayCurrentMusicTrack refuses to play.
    /// </summary>
    IEnumerator LoadMusicTracks()
    {
        if (musicLoaded)
        {
            yield break;
        }
        isLoadingMusic = true;
        MusicTracks = new AudioClip[MusicTrackNames.Length];
        for (int i = 0; i < MusicTrackNames.Length && i < MusicTracks.Length; i++)
        {
            string trackPath = string.Format("Audio/Music/{0}", MusicTrackNames[i]);
            ResourceRequest musicRequest = Resources.LoadAsync<AudioClip>(trackPath);
            while (!musicRequest.isDone)
            {
                yield return new WaitForSeconds(0.5f);
            }
            MusicTracks[i] = musicRequest.asset as AudioClip;
            yield return new WaitForSeconds(1);
        }
        isMusicPlaying = false;
        isLoadingMusic = false;
        musicLoaded = true;
        // -1 so the first NextMusicTrack call yields 0; with the single listed track every later
        // call wraps back to 0.
        CurrentMusicTrackIndex = -1;

        yield return null;
    }
    /// <summary>
    /// True while LoadMusicTracks runs, so ShouldPlayNextTrack never starts a track from a
    /// half-filled array.
    /// </summary>
    private bool isLoadingMusic = false;

    /// <summary>
    /// Notices the end of a track only by polling isPlaying, then starts the next one on a later
    /// step once ShouldPlayNextTrack allows it.
    /// </summary>
    private void MusicUpdateStep()
    {
        if (MusicSource != null)
        {
            if (isMusicPlaying)
            {
                //Check if finished playing
                if (!MusicSource.isPlaying)
                {
                    isMusicPlaying = false;
                }
            }
            else if (ShouldPlayNextTrack())
            {
                NextMusicTrack();
                PlayCurrentMusicTrack();
            }
        }
    }

    public bool ShouldPlayNextTrack()
    {
        return MusicSource != null
                && !isLoadingMusic
                && SceneController.IsCurrentSceneGame()
                && GameLoopController.ShouldRunUpdate()
                && NextMusicTimer.HasFinished;
    }

    /// <summary>
    /// A negative time, the default, means HossimSettings.TimeBetweenMusicTracks; an existing timer
    /// object is reused instead of replaced.
    /// </summary>
    public void ResetMusicTimer(float time = -1)
    {
        if (time < 0)
        {
            time = HossimSettings.TimeBetweenMusicTracks;
        }
        if (NextMusicTimer == null)
        {
            NextMusicTimer = new TimeObject(TimeManager.Now, TimeManager.GetFutureDateTime(time));
        }
        else
        {
            NextMusicTimer.InitTimer(TimeManager.Now, TimeManager.GetFutureDateTime(time));
        }
    }

    /// <summary>
    /// Wraps around: with three tracks the index runs 0, 1, 2, 0.
    /// </summary>
    public void NextMusicTrack()
    {
        if (MusicTracks == null || MusicTracks.Length == 0)
        {
            return;
        }

        CurrentMusicTrackIndex++;
        if (CurrentMusicTrackIndex >= MusicTracks.Length)
        {
            CurrentMusicTrackIndex = 0;
        }
    }

    /// <summary>
    /// After Stop, MusicUpdateStep sees the source idle, clears isMusicPlaying and may start the
    /// following track once ShouldPlayNextTrack allows.
    /// </summary>
    public void StopCurrentMusicTrack()
    {
        if (!initialized)
        {
            Init();
        }
        if (MusicSource != null)
        {
            MusicSource.Stop();
        }
    }

    public void PlayCurrentMusicTrack()
    {
        if (!initialized)
        {
            Init();
        }
        if (MusicSource != null && CurrentMusicTrack != null)
        {
            // The volume is applied before Play, so the track starts at the muted or unmuted
            // level.
            SetMusicVolume();
            MusicSource.clip = CurrentMusicTrack;
            MusicSource.Play();
            isMusicPlaying = true;
        }
    }

    /// <summary>
    /// Reads the current flag to pick the new volume and flips it afterwards: muted music gets
    /// DefaultMusicVolume (0.5) and becomes unmuted; otherwise it drops to 0. The setter saves each
    /// flip. Without a source neither volume nor flag changes.
    /// </summary>
    public void ToggleMusicMute()
    {
        if(MusicSource != null)
        {
            if (MusicMuted)
            {
                DesiredMusicVolume = DefaultMusicVolume;
            }
            else
            {
                DesiredMusicVolume = 0;
            }
            SetMusicVolume();
            MusicMuted = !MusicMuted;
        }
    }

    public void SetMusicVolume()
    {
        if(MusicSource != null)
        {
            MusicSource.volume = DesiredMusicVolume;
        }
    }

    /// <summary>
    /// Runs once per process because soundFXLoaded is static. SoundFxMuted is set to isSoundOn and
    /// then toggled, so effects end up muted exactly when DoozyUI sound is off.
    /// </summary>
    public void InitSoundFx()
    {
        if (soundFXLoaded)
        {
            return;
        }
        FxSoundTracks = new Dictionary<SoundFXType, AudioClip>();
        soundFXLoaded = true;

        DoozyUI.UIManager.SoundCheck();
        SoundFxMuted = DoozyUI.UIManager.isSoundOn;
        ToggleSoundFxMute();
    }

    /// <summary>
    /// Returns the cached clip, or loads it synchronously from Resources/Audio/SoundFX by its
    /// mapped name and caches it; a failed load is cached as null, so it is not retried and that
    /// sound stays silent. Relies on InitSoundFx having created the cache.
    /// </summary>
    private AudioClip GetLoadedSoundFx(SoundFXType soundType)
    {
        if (FxSoundTracks.ContainsKey(soundType))
        {
            return FxSoundTracks[soundType];
        }
        if (!FxSoundTrackNames.ContainsKey(soundType))
        {
            return null;
        }
        AudioClip fxTrack = Resources.Load(string.Format("Audio/SoundFX/{0}", FxSoundTrackNames[soundType])) as AudioClip;
        FxSoundTracks[soundType] = fxTrack;
        return fxTrack;
    }

    /// <summary>
    /// A negative volume, the default, asks GetVolumeForSoundType; the zero-vector default for
    /// worldPos means no position. Nothing plays while effects are muted or the game loop is not
    /// running.
    /// </summary>
    public void PlaySoundFX(SoundFXType soundType, float desiredVolume = -1, Vector3 worldPos = new Vector3()) 
    {
        if (SoundFxMuted || !GameLoopController.ShouldRunUpdate())
        {
            return;
        }

        if (desiredVolume < 0)
        {
            desiredVolume = GetVolumeForSoundType(soundType, worldPos);
        }

        PlaySound(soundType, desiredVolume);
    }

    /// <summary>
    /// Gated by the background-noise mute instead of the effects mute, so PA announcements follow
    /// the ambient setting while still playing through the effects source.
    /// </summary>
    public void PlayBackgoundFX(SoundFXType soundType, float desiredVolume = 1)
    {
        if (BackgroundNoiseMuted)
        {
            return;
        }
        PlaySound(soundType, desiredVolume);
    }

    /// <summary>
    /// Every effect shares FxSource via PlayOneShot, so overlapping sounds mix instead of cutting
    /// each other off, and desiredVolume scales only that one shot.
    /// </summary>
    private void PlaySound(SoundFXType soundType, float desiredVolume = 1)
    {
        if (HossimSettings.IsTesting)
        {
            return;
        }
        if (FxSource != null)
        {
            AudioClip fxTrack = GetLoadedSoundFx(soundType);
            if (fxTrack != null)
            {
                FxSource.PlayOneShot(fxTrack, desiredVolume);
            }
        }
    }

    /// <summary>
    /// Unlike the music and background toggles, this only flips the flag: no volume change and
    /// nothing saved. Effects go silent because PlaySoundFX returns early.
    /// </summary>
    public void ToggleSoundFxMute()
    {
        if(FxSource != null)
        {
            SoundFxMuted = !SoundFxMuted;
        }
    }

    /// <summary>
    /// PA calls are silent until at least two rooms are placed, then 0.25 times the zoom factor.
    /// Door slides scale by zoom and screen position: fully zoomed in at screen centre gives 0.3 ×
    /// 0.7 × 1 = 0.21. Everything else is a fixed 0.65, whatever worldPos is.
    /// </summary>
    public float GetVolumeForSoundType(SoundFXType soundType, Vector3 worldPos = new Vector3())
    {
        switch (soundType)
        {
            case SoundFXType.HospitalPA1:
            case SoundFXType.HospitalPA2:
            case SoundFXType.HospitalPA3:
            case SoundFXType.HospitalPA4:
            case SoundFXType.HospitalPA5:
                int roomsPlaced = RoomManager.PlacedRooms.Count;
                if (roomsPlaced < 2)//First room for each floor ('hall' and 'ICU')
                {
                    return 0;
                }
                return 0.25f * GetVolumeCameraMultiplier();

            case SoundFXType.DoorSlide:
                return 0.3f * GetVolumeCameraMultiplier() * GetScreenPositionMultiplier(worldPos);

            default:
                return 0.65f;
        }
    }

    /// <summary>
    /// A larger orthographic size means zoomed further out, so volume steps down: above three
    /// quarters of MaxZoomLevel 0.15, above half 0.35, above a quarter 0.55, otherwise 0.7. With
    /// MaxZoomLevel 8, a size of 5 is above 4 but not above 6, giving 0.35.
    /// </summary>
    private float GetVolumeCameraMultiplier()
    {
        float zoom = Camera.main.orthographicSize;
        if (zoom > 3 * HossimSettings.MaxZoomLevel / 4)
        {
            return 0.15f;
        }
        if (zoom > HossimSettings.MaxZoomLevel / 2)
        {
            return 0.35f;
        }
        if (zoom > HossimSettings.MaxZoomLevel / 4)
        {
            return 0.55f;
        }
        return 0.7f;
    }

    /// <summary>
    /// A zero vector is the no-position default, so a sound at exactly the world origin also gets
    /// 1. Otherwise the volume falls linearly with viewport distance from the centre: 1 at the
    /// centre, about 1 − 0.707 = 0.29 at a screen corner.
    /// </summary>
    private float GetScreenPositionMultiplier(Vector3 worldPos)
    {
        if (worldPos == new Vector3())
        {
            return 1;
        }
        Vector3 screenPosition = Camera.main.WorldToViewportPoint(worldPos);

        // Setting z to the centre's z drops camera depth from the distance, so only the on-screen
        // offset counts.
        screenPosition.z = 0.5f;

        Vector3 localCenterScreenPosition = new Vector3(0.5f, 0.5f, 0.5f);

        Vector3 positionOffset = screenPosition - localCenterScreenPosition;
        float positionDistance = positionOffset.magnitude;

        return 1 - positionDistance;
    }

    public void PlayRandomPersonSelectionSound(PersonGender gender, Vector3 worldPos)
    {
        if (!PersonSelectionSounds.ContainsKey(gender))
        {
            return;
        }
        // GetVolumeForSoundType ignores worldPos for selection sounds, so they play at the default
        // 0.65 wherever the person stands.
        SoundFXType personSound = PersonSelectionSounds[gender].Choose();
        PlaySoundFX(personSound, desiredVolume: -1, worldPos: worldPos);
    }

    public void PlayRandomWhItemAddSound()
    {
        // Integer Random.Range excludes the upper bound, so the index runs from 0 to Count − 1 and
        // every sound in the list can be picked.
        int itemClickIndex = Random.Range(0, WhItemAddSounds.Count);
        PlaySoundFX(WhItemAddSounds[itemClickIndex]);
    }

    public void PlayRandomWhItemRemoveSound()
    {
        int itemClickIndex = Random.Range(0, WhItemClickSounds.Count);
        PlaySoundFX(WhItemClickSounds[itemClickIndex]);
    }

    //Background noise
    public void InitBackgroundNoise()
    {
        // Per instance, unlike the static music and effects flags, so a new manager loads the
        // background clips again.
        if (backgroundLoaded)
        {
            return;
        }

        // Same opposite-then-toggle step as InitMusic: the flag ends at what
        // GetIsBackgroundNoiseMuted returns, with volume DefaultBGNoiseVolume (0.45) or 0.
        BackgroundNoiseMuted = !PlayerPrefsManager.GetIsBackgroundNoiseMuted();
        ToggleBackgroundNoiseMute();

        backgroundTracks = Resources.LoadAll<AudioClip>(backgroundTracksFolder);

        PaSystemTimer = 5; //Hospital PA track starts 5-15s after entering game scene

        backgroundLoaded = true;
    }

    /// <summary>
    /// The PA countdown runs on every step, even while an ambient clip plays. Muting only zeroes
    /// the volume, so ambient clips keep being chosen and played silently while the game scene is
    /// active.
    /// </summary>
    private void BackgroundNoiseUpdateStep()
    {
        PaSystemUpdateStep();

        if (backgroundNoiseSource.isPlaying)
        {
            return;
        }
        if (ShouldPlayBackgroundNoise())
        {
            int trackIndex = Random.Range(0, backgroundTracks.Length);

            AudioClip bkgnTrack = backgroundTracks[trackIndex];

            if (bkgnTrack != null)
            {
                backgroundNoiseSource.clip = bkgnTrack;
                backgroundNoiseSource.Play();
            }
        }
    }

    /// <summary>
    /// Counts down by Time.deltaTime, which inside FixedUpdate is the fixed step, and pauses while
    /// muted. On expiry it plays a random announcement and schedules the next for the clip length
    /// plus 25 to 45 seconds: a 6 s clip gives a gap of 31 to 51 s. If the clip never reached the
    /// cache or failed to load, the timer stays at or below zero and another call is tried on the
    /// next step.
    /// </summary>
    private void PaSystemUpdateStep()
    {
        if (BackgroundNoiseMuted)
        {
            return;
        }
        PaSystemTimer -= Time.deltaTime;
        if (PaSystemTimer <= 0)
        {
            SoundFXType trackType = paSystemSounds[Random.Range(0, paSystemSounds.Count)];
            PlayBackgoundFX(trackType, GetVolumeForSoundType(trackType));
            if (FxSoundTracks.ContainsKey(trackType) && FxSoundTracks[trackType] != null)
            {
                AudioClip trackSource = FxSoundTracks[trackType];
                PaSystemTimer = trackSource.length + Random.Range(25f, 45f);
            }
        }
    }

    private bool ShouldPlayBackgroundNoise()
    {
        return SceneController.IsCurrentSceneGame();
    }

    /// <summary>
    /// Mirrors ToggleMusicMute: the current flag picks the volume, DefaultBGNoiseVolume when
    /// unmuting and 0 when muting, then the flag flips and is saved.
    /// </summary>
    public void ToggleBackgroundNoiseMute()
    {
        if (backgroundNoiseSource != null)
        {
            if (BackgroundNoiseMuted)
            {
                DesiredBackgroundNoiseVolume = DefaultBGNoiseVolume;
            }
            else
            {
                DesiredBackgroundNoiseVolume = 0;
            }
            SetBackgroundNoiseVolume();
            BackgroundNoiseMuted = !BackgroundNoiseMuted;
        }
    }

    public void SetBackgroundNoiseVolume()
    {
        if (backgroundNoiseSource != null)
        {
            backgroundNoiseSource.volume = DesiredBackgroundNoiseVolume;
        }
    }
}
