/*
 * Spawns NumberOfNPC text objects at startup so that rendering cost can be compared. Each shows
 * "@" in yellow at size 96, drawn by TextMeshPro when SpawnType is 0 and by legacy TextMesh with
 * TheFont otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TMPro.Examples
{
    public class Benchmark03 : MonoBehaviour
    {

        public int SpawnType = 0;
        public int NumberOfNPC = 12;
        public Font TheFont;



        void Awake()
        {

        }


        // Start is called before the first frame update
        void Start()
        {

            // Initial Spawn
            for (int i = 0; i < NumberOfNPC; i++)
            {

                // Any nonzero SpawnType picks the legacy TextMesh path.
                if (SpawnType == 0)
                {

                    // TextMeshPro
                    GameObject go = new GameObject();
                    // Every object sits at the origin, so all copies overlap exactly.
                    go.transform.position = new Vector3(0f, 0f, 0f);

                    TextMeshPro textMeshPro = go.AddComponent<TextMeshPro>();
                    textMeshPro.alignment = TextAlignmentOptions.Center;
                    textMeshPro.fontSize = 96;
                    textMeshPro.text = "@";
                    // Opaque yellow: full red and green, no blue, full alpha.
                    textMeshPro.color = new Color32(255, 255, 00, 255);

                }
                else
                {

                    // Legacy Text
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0f, 0f, 0f);

                    TextMesh textMesh = go.AddComponent<TextMesh>();
                    // The renderer is given TheFont's material, so the legacy mesh draws from that
                    // font's glyph texture; TheFont has to be assigned before Start runs.
                    textMesh.GetComponent<Renderer>().sharedMaterial = TheFont.material;
                    textMesh.font = TheFont;
                    textMesh.anchor = TextAnchor.MiddleCenter;
                    textMesh.fontSize = 96;
                    textMesh.color = new Color32(255, 255, 00, 255);
                    textMesh.text = "@";

                }

            }
        }
    }
}
