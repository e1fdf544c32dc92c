/*
 * Copies each tutorial's frame text position and arrow offsets from the first TutorialMasterScript
 * found in the scene into a tree that Json.NET can serialize, and reads such a tree back from a
 * file. ReadFromSavedFile parses the file and then calls InitTutorialFromContainer. That method
 * pairs saved and current tutorials and frames by index. It overwrites only the frames whose
 * values differ, so the saved and current lists must be in the same order.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public class TutorialSettingsContainer : DataContainer
{

    /// <summary>
    /// Json.NET writes this field under the key "tutorials" even though it is private, because
    /// JsonProperty includes it; entry order matches myTutorials and is the only link back to them.
    /// </summary>
    [JsonProperty("tutorials")]
    private List<OneTutorialData> SavedTutorials;

    class OneTutorialData
    {
        [JsonProperty("frames")]
        public List<OneFrameData> FrameData;

        /// <summary>
        /// Json.NET calls this when reading a file and then fills FrameData from the "frames"
        /// array.
        /// </summary>
        [JsonConstructor]
        public OneTutorialData()
        {
        }

        public OneTutorialData(TutorialMasterScript.tutorialClass tutorial)
        {
            FrameData = new List<OneFrameData>();
            // Frames are stored in list order, and InitTutorialFromContainer later matches them by
            // that index.
            foreach (TutorialMasterScript.frameClass frame in tutorial.myFrames)
            {
                FrameData.Add(new OneFrameData(frame));
            }
        }
    }

    private class OneFrameData
    {
        [JsonProperty("text_pos")]
        public Vector2 TextPosition;

        [JsonProperty("arrow_offset_x")]
        public float ArrowOffsetX;

        [JsonProperty("arrow_offset_y")]
        public float ArrowOffsetY;

        [JsonConstructor]
        public OneFrameData()
        {
        }

        public OneFrameData(TutorialMasterScript.frameClass frame)
        {
            TextPosition = frame.tutorialFramePosition;
            ArrowOffsetX = frame.arrowOffset_x;
            ArrowOffsetY = frame.arrowOffset_y;
        }

        public bool ShouldOverwriteFrame(TutorialMasterScript.frameClass frame)
        {
            // Unity's Vector2 inequality compares approximately, while the two offsets are
            // compared exactly.
            return frame.tutorialFramePosition != TextPosition || frame.arrowOffset_x != ArrowOffsetX ||
                   frame.arrowOffset_y != ArrowOffsetY;
        }

        public void WriteIntoFrame(TutorialMasterScript.frameClass frame)
        {
            frame.tutorialFramePosition = TextPosition;
            frame.arrowOffset_x = ArrowOffsetX;
            frame.arrowOffset_y = ArrowOffsetY;
        }
    }

    /// <summary>
    /// Create a container storing all the currently serializable data
    /// </summary>
    public static TutorialSettingsContainer CreateContainer()
    {
        TutorialSettingsContainer container = new TutorialSettingsContainer();

        // FindObjectOfType returns null when no active TutorialMasterScript exists, and the loop
        // below then throws.
        TutorialMasterScript tutorialMaster = UnityEngine.Object.FindObjectOfType<TutorialMasterScript>();

        container.SavedTutorials = new List<OneTutorialData>();
        foreach (TutorialMasterScript.tutorialClass tutorial in tutorialMaster.myTutorials)
        {
            OneTutorialData tutorialData = new OneTutorialData(tutorial);
            container.SavedTutorials.Add(tutorialData);
        }

        return container;
    }

    /// <summary>
    /// Write all the data read from the file into the current TutorialMasterScript object
    /// </summary>
    public void InitTutorialFromContainer()
    {
        // Compare saved data to see if there has been a change
        TutorialMasterScript tutorialMaster = UnityEngine.Object.FindObjectOfType<TutorialMasterScript>();

        // Indices stop at the shorter list: with 3 current tutorials and 2 saved, only t = 0 and 1
        // are updated and the third keeps its values; the frame loop is bounded the same way.
        for (int t = 0; t < tutorialMaster.myTutorials.Count && t < SavedTutorials.Count; t++)
        {
            TutorialMasterScript.tutorialClass tutorial = tutorialMaster.myTutorials[t];
            OneTutorialData tutData = SavedTutorials[t];

            for (int f = 0; f < tutorial.myFrames.Count && f < tutData.FrameData.Count; f++)
            {
                TutorialMasterScript.frameClass frame = tutorial.myFrames[f];
                OneFrameData frameData = tutData.FrameData[f];

                if (frameData.ShouldOverwriteFrame(frame))
                {
                    Debug.Log(String.Format("Overwritten frame data for T{0} F{1}", t, f));
                    frameData.WriteIntoFrame(frame);
                }
            }
        }
    }

    /// <summary>
    /// Read the file and try to overwrite the serializable TutorialMasterScript data with the data in file
    /// This will not corretly serialize the name of the GameObject that is used for tracking the component,
    /// so after this the frame Transforms have to be set again manually. This works ONLY if the settings for
    /// the specific scene have already been written to a file.
    /// 
    /// If the order of the frames is changed, this will not work.
    /// </summary>
    public static void ReadFromSavedFile(string filename)
    {
        // The file is read outside the try, so a missing or unreadable file throws to the caller
        // instead of being logged.
        string fileData = System.IO.File.ReadAllText(filename);

        TutorialSettingsContainer tutorialSettings;
        try
        {
            tutorialSettings =
            JsonConvert.DeserializeObject<TutorialSettingsContainer>(fileData);
        }
        catch (Exception e)
        {
            // A parse failure leaves every frame unchanged.
            Debug.LogError("Could not parse file:  " + e.Message);
            return;
        }

        tutorialSettings.InitTutorialFromContainer();
    }
}
