// Stand-in for the game's Unity scene files: what each scene that SceneController loads holds. No
// scene file exists; each builder creates the scene's root objects with their components, and the
// engine stand-in fills their serialized fields with blank objects as Unity would from the scene.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Player
{
    public static class Scenes
    {
        /// <summary>Registers the game's scenes and loads the first one, as the Unity player does.</summary>
        public static void Start()
        {
            Register();
            SceneManager.LoadScene(SceneController.StartSceneName);
        }

        public static void Register()
        {
            EngineHost.RegisterScene(SceneController.StartSceneName, BuildStart);
            EngineHost.RegisterScene(SceneController.LoginSceneName, BuildLogin);
            EngineHost.RegisterScene(SceneController.GameSceneName, BuildGame);
        }

        static void BuildStart()
        {
            Root("StartSceneManager", typeof(StartSceneManager));
        }

        static void BuildLogin()
        {
            Root("LoginUIController", typeof(LoginUIController));
            Dialogs();
        }

        static void BuildGame()
        {
            GameObject camera = Root("Main Camera", typeof(Camera), typeof(CameraManager));
            camera.tag = "MainCamera";
            camera.GetComponent<Camera>().orthographic = true;
            Root("GameLoopController", typeof(GameLoopController));
            Root("GameController", typeof(GameController));
            Root("Hospital", typeof(Hospital));
            Root("InputManager", typeof(InputManager));
            Root("AudioManager", typeof(AudioManager));
            Root("VFXManager", typeof(VFXManager));
            Root("HospitalEnvironmentManager", typeof(HospitalEnvironmentManager));
            Root("IAPValidator", typeof(IAPValidator));
            Root("CheaterVideoPlayer", typeof(CheaterVideoPlayer));
            Root("TutorialMaster", typeof(TutorialMasterScript), typeof(TutorialMasterEventsSystem));
            Root("UIUpdateManager", typeof(UIUpdateManager));
            Root("UIPopup", typeof(UIPopup));
            UIController ui = Root("UIController", typeof(UIController)).GetComponent<UIController>();
            ui.AmbulanceUIController.GeneratorType = PatientClass.Special;
            ui.HelicopterUIController.GeneratorType = PatientClass.Vip;
            Root("UISingletonManager", typeof(UISingletonManager));
            Dialogs();
        }

        /// <summary>The UI singletons that no UISingletonManager prefab makes: in the scene itself.</summary>
        static void Dialogs()
        {
            Root("GenericAdvisorDialog", typeof(GenericAdvisorDialog));
            Root("GenericOptionDialog", typeof(GenericOptionDialog));
            Root("GenericInputDialog", typeof(GenericInputDialog));
            Root("RateGameUIController", typeof(RateGameUIController));
        }

        static GameObject Root(string name, params Type[] components)
        {
            return new GameObject(name, components);
        }
    }
}
